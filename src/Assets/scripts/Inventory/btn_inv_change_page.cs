/*
 * A page-turn button for the inventory. Pressing shows sp_down. Releasing over the button turns
 * the inventory page forward or back, depending on next_page, restores sp_up and plays a page
 * sound. hide and show switch the collider and the sprite's visibility together.
 */
using UnityEngine;

public class btn_inv_change_page : MonoBehaviour {

	SpriteRenderer sp_render;
	public Sprite sp_down;
	public Sprite sp_up;
	public bool next_page=true;
    
    private Collider2D _colider;

    void Awake()
    {
        sp_render = GetComponent<SpriteRenderer>();
        _colider = GetComponent<Collider2D>();
        // Setting z to -0.01 keeps x and y but puts the button just in front of its parent's
        // plane.
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -0.01f);
    }

    void OnMouseUpAsButton()
	{
		if (next_page)
		{
			root.inventory.next_page();
		}else
		{
			root.inventory.prev_page();
		}
		sp_render.sprite=sp_up;
		music_manager.play_sound(root.Obj_repo.sfx_book_page);
	}

	void OnMouseDown()
	{
		sp_render.sprite=sp_down;
	}

	void OnMouseExit()
	{
		sp_render.sprite=sp_up;
	}

    public void hide()
    {
        _colider.enabled = false;
        calculation.change_alpha(0, sp_render);
    }

    public void show()
    {
        _colider.enabled = true;
        calculation.change_alpha(1, sp_render);
    }
}
