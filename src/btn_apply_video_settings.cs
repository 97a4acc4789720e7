/*
 * On click, applies the chosen resolution, resets the linked text color, then hides its own
 * button.
 */
using UnityEngine;

public class btn_apply_video_settings : MonoBehaviour {

	public btn_mouse_over_color _script_change_color;

	void OnMouseUpAsButton() {
		resolution_manager.apply_resolution ();
		_script_change_color.restart_color ();
		this.gameObject.SetActive(false);
	}
}
