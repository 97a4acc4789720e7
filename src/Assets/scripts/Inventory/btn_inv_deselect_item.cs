/*
 * Shows the selected item's sprite. A click asks the inventory to deselect it, and hide
 * deactivates the object and clears the sprite.
 */
using UnityEngine;

public class btn_inv_deselect_item : MonoBehaviour {

	public SpriteRenderer sprend_item;

	void Start()
	{
	}
	public void set_sprite(Sprite _spr)
	{
		if (_spr != null)
		{
			gameObject.SetActive(true);
		}
		
		if (sprend_item != null)
		{
			sprend_item.sprite = _spr;
		}
	}
	public void hide()
	{
		gameObject.SetActive(false);
		set_sprite(null);
	}

	void OnMouseUpAsButton()
	{
		root.inventory.deselect_item();
	}
}
