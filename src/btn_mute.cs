/*
 * Toggles a mute flag and shows the indicator while muted; the base class works on music, and
 * subclasses override get_mute and set_mute for other channels.
 */
using UnityEngine;

public class btn_mute : MonoBehaviour {

	public GameObject indicator;

	// Use this for initialization
	void Start () {
		check_state ();
	}

	void check_state() {
		indicator.SetActive (get_mute());
	}

	public virtual bool get_mute() {
		return music_manager.get_music_mute ();
	}

	public virtual void set_mute() {
		music_manager.set_mute_music (!get_mute ());
	}

	void OnMouseUpAsButton() {
		set_mute ();
		check_state ();
	}
}
