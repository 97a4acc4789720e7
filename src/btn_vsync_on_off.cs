/*
 * Toggles vsync through resolution_manager and shows the indicator while vsync is on.
 */
using UnityEngine;

public class btn_vsync_on_off : MonoBehaviour {

	public GameObject indicator;

	// Use this for initialization
	void Start () {
		check_state ();
	}

	void check_state() {
		indicator.SetActive (resolution_manager.get_vsync());
	}

	void OnMouseUpAsButton() {
		resolution_manager.set_vsync();
		check_state ();
	}
}
