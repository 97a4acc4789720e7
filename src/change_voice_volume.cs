/*
 * Drives the volume slider for voice; reading with true keeps the stored level even while muted.
 */
using UnityEngine;

public class change_voice_volume : change_music_volume {
	
	public override void set_volume() {
		music_manager.set_voice_volume (volumen);
	}

	public override void get_volume() {
		volumen = music_manager.get_voice_volume (true);
	}
}
