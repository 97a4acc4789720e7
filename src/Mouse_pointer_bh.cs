/*
 * Moves this object to the mouse's world position every frame. When not in mobile mode, it can
 * replace the system cursor with a sprite on item_renderer to show exit arrows or a held item.
 * Start registers it with root as the shared pointer and sets the cursor texture.
 */
using UnityEngine;

public class Mouse_pointer_bh : MonoBehaviour {
	private Vector2 _position;
	public Texture2D sp_cursor_normal;
	public Sprite exit_arrow;
	public Sprite double_exit_arrow;

	public SpriteRenderer item_renderer;

	private bool mobile;

	// Use this for initialization
	void Start () {
		mobile = true;
		root.mouse_pointer=this;
		Cursor.SetCursor (sp_cursor_normal, Vector2.zero, CursorMode.Auto);
	}
	
	// Update is called once per frame
	void Update () {
		render ();
	}

	void render () {
		// Assigning to a Vector2 drops the z from ScreenToWorldPoint, so the transform gets z 0.
		_position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		transform.position = _position;
	}

	/// <summary>
	/// With _b true, hides the system cursor and draws _sp, or exit_arrow when none is given; with
	/// _b false, shows the cursor again and clears the sprite.
	/// </summary>
	public void display_exit(bool _b = true,Sprite _sp = null,float _rotation = 0,bool _invert_x = false, bool _invert_y = false) {
		if (mobile) {
			return;
		}

		Cursor.visible = !_b;
		if (_b) {
			if (_sp == null) {
				_sp = this.exit_arrow;
			}
			display_selected_item (_sp, _rotation ,_invert_x,_invert_y);
		} else {
			display_selected_item (null);
		}
	}

	public void display_double_arrows (float _rotation = 0 ,bool _invert_x = false, bool _invert_y = false)
	{
		if (mobile) {
			return;
		}

		// No arrows are drawn while root input is blocked, e.g. while the biology book is open.
		if (!root.Input_blocked) { 
			Cursor.visible = false;
			display_selected_item (double_exit_arrow, _rotation,_invert_x,_invert_y);
		}
	}

	/// <summary>
	/// Rotation is about z in degrees; a null sprite leaves nothing drawn.
	/// </summary>
	public void display_selected_item (Sprite _sp = null, float _rot = 0,bool _invert_x = false, bool _invert_y = false) {
		if (mobile) {
			return;
		}

		item_renderer.flipX = _invert_x;
		item_renderer.flipY = _invert_y;
		item_renderer.transform.rotation = Quaternion.Euler(0, 0, _rot);
		item_renderer.sprite = _sp;
	}
}
