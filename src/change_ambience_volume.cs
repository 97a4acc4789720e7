/*
 * Drives the volume slider for ambience; reading with true keeps the stored level even while
 * muted.
 */
using UnityEngine;

public class change_ambience_volume : change_music_volume {

	public override void set_volume() {
		music_manager.set_ambience_volume (volumen);
	}

	public override void get_volume() {
		volumen = music_manager.get_ambience_volume (true);
	}
}
