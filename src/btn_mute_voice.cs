/*
 * Points the mute toggle at the voice channel.
 */
using UnityEngine;

public class btn_mute_voice : btn_mute {

	public override bool get_mute() {
		return music_manager.get_voice_mute ();
	}

	public override void set_mute() {
		music_manager.set_mute_voice (!get_mute ());
	}
}
