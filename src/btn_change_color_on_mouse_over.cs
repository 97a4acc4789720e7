/*
 * Colors text buttons as a toggle group: a click paints disable_list with the off color and
 * enable_list with the on color, and hovering highlights the main text.
 */
using UnityEngine;
using UnityEngine.UI;


public class btn_change_color_on_mouse_over : MonoBehaviour {

	public Text[] enable_list;
	public Text[] disable_list;
	public Text _main_text;
	public Color _color_actual=Color.black;
	public Color _color_over = Color.yellow;
	public Color _color_on = Color.red;
	public Color _color_off =Color.black;

	void OnMouseUpAsButton() {
		change_active (_color_off, disable_list);
		change_active (_color_on, enable_list);

		// Recorded after recoloring so leaving the button restores the new color rather than the
		// one seen on enter.
		_color_actual = _main_text.color;
	}

	void OnMouseEnter () {
		// Saves the color before highlighting so OnMouseExit and restart_color can put it back.
		_color_actual = _main_text.color;
		_main_text.color = _color_over;

	}

	void OnMouseExit () {
		_main_text.color = _color_actual;
	}

	public void restart_color() {
		_main_text.color = _color_actual;
	}

	private void change_active(Color _new_color,Text[] _list) {
		if (_list!=null){
			foreach (Text _boton in _list){
				_boton.color=_new_color;
			}
		}
	}
}
