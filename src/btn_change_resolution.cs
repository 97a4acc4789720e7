/*
 * Shows the selected resolution and, on click, advances to the next one in resolution_manager and
 * reveals the apply button. The screen changes only when that button applies the choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class btn_change_resolution : MonoBehaviour {

	public Text show_ress_txt;
	public GameObject btn_apply_resolution;
	Resolution res_actual;


	// Use this for initialization
	void Start () {
		// Needs resolution_manager.create_resolutions_table to have run first.
		res_actual = resolution_manager.get_resolution ();
		refresh_text_resolution ();
	}


	void refresh_text_resolution() {
		if (show_ress_txt != null) {
			show_ress_txt.text = res_actual.ToString(); 
		}
	}

	void OnMouseUpAsButton() {
		res_actual = resolution_manager.next_resolution ();
		refresh_text_resolution ();
		btn_apply_resolution.SetActive (true);
	}
}
