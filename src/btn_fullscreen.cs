/*
 * Toggles fullscreen and applies it at once; the indicator object is active only while the game is
 * windowed.
 */
using UnityEngine;

public class btn_fullscreen : MonoBehaviour {

	public GameObject indicator;

	// Use this for initialization
	void Start () {
		check_fullscreen_state ();
	}

	void check_fullscreen_state() {
		indicator.SetActive (!resolution_manager.fullscreen);
	}

	void OnMouseUpAsButton() {
		resolution_manager.switch_fullscreen_on_off();
		check_fullscreen_state ();
	}
}
