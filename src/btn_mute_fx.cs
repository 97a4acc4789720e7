/*
 * Points the mute toggle at the sound effects channel.
 */
using UnityEngine;

public class btn_mute_fx : btn_mute {

	public override bool get_mute() {
		return music_manager.get_fx_mute ();
	}

	public override void set_mute() {
		music_manager.set_mute_fx(!get_mute ());
	}
}
