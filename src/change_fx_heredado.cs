/*
 * Drives the volume slider for sound effects, reading the stored level even while muted.
 */
using UnityEngine;

public class change_fx_heredado : change_music_volume {

	public override void set_volume() {
		music_manager.set_fx_volume (volumen);
	}

	public override void get_volume() {
		volumen = music_manager.get_fx_volume (true);
	}
}
