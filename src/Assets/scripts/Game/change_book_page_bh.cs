/*
 * A page-turn button for BiologyBook_bh: pressing swaps to sp_down, leaving or releasing restores
 * sp_up, and a completed click calls parent.change_page with +1 or -1 as next_page selects.
 */
using UnityEngine;

public class change_book_page_bh : MonoBehaviour {
    SpriteRenderer sp_render;
    public Sprite sp_down;
    public Sprite sp_up;
    public BiologyBook_bh parent;
    private Collider2D _col;
    public bool next_page = true;

    void Awake () {
        sp_render = GetComponent<SpriteRenderer> ();
        _col = GetComponent<Collider2D> ();
        transform.localPosition = new Vector3 (transform.localPosition.x, transform.localPosition.y, -0.01f);
    }

    void OnMouseUpAsButton () {
        if (next_page) {
            parent.change_page (1);
        } else {
            parent.change_page (-1);
        }
        sp_render.sprite = sp_up;

    }

    void OnMouseDown () {
        sp_render.sprite = sp_down;
    }

    void OnMouseExit () {
        sp_render.sprite = sp_up;
    }
    /// <summary>
    /// Zero alpha plus a disabled collider, so the hidden button also ignores mouse events until
    /// show is called.
    /// </summary>
    public void hide () {
        calculation.change_alpha (0.0f, sp_render);
        _col.enabled = false;
    }
    public void show () {
        calculation.change_alpha (1.0f, sp_render);
        _col.enabled = true;
    }
}
