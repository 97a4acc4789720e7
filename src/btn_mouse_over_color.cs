/*
 * Highlights a text while the mouse is over it and restores its earlier color on exit or when
 * restart_color is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_mouse_over_color : MonoBehaviour {

	public Text _main_text;
	public Color _color_actual= Color.black;
	public Color _color_over = Color.yellow;

    void OnMouseEnter () {
		_color_actual = _main_text.color;
		_main_text.color = _color_over;

	}

	public void restart_color() {
		_main_text.color = _color_actual;
	}

	void OnMouseExit () {
		restart_color ();
	}

}
