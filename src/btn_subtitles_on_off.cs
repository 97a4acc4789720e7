/*
 * Toggles root subtitles, saves the setting with the gameplay prefs and mirrors it on the
 * indicator.
 */
using UnityEngine;

public class btn_subtitles_on_off : MonoBehaviour {

	public GameObject indicator;

	// Use this for initialization
	void Start () {

		// Without an indicator, the button removes its whole object.
		if (indicator == null) {
			Destroy (this.gameObject);
			return;}
			
		indicator.SetActive (root.subtitles_on);
	}

	void OnMouseUpAsButton() {
		root.subtitles_on = !root.subtitles_on;
		root.save_gameplay_pref ();
		indicator.SetActive (root.subtitles_on);
	}
}
