/*
 * Points the mute toggle at the ambience channel of music_manager.
 */
using UnityEngine;

public class btn_mute_ambience : btn_mute {

	public override bool get_mute() {
		return music_manager.get_ambience_mute ();
	}

	public override void set_mute() {
		music_manager.set_mute_ambience (!get_mute ());
	}
}
