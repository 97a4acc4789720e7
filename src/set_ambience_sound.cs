/*
 * On start, sets up an AudioSource as sound effect, music, voice or ambience from the first flag
 * that is set, giving it that channel's tag and current volume from music_manager. Ambience is the
 * default when no flag is set.
 */
using UnityEngine;


[RequireComponent (typeof(AudioSource))]
public class set_ambience_sound : MonoBehaviour {
	public AudioSource sound_source;
	public bool FX;
	public bool music;
	public bool voice;
	public bool auto_3d_sound_position;

	// Use this for initialization
	void Start () {
		if (auto_3d_sound_position) {
			// Puts the source at the camera's depth.
			transform.position = new Vector3 (transform.position.x, transform.position.y, Camera.main.transform.position.z);
		}
		if(sound_source != null) {} else {
			sound_source = GetComponent<AudioSource> ();
		}

		if (FX) {
			tag = music_manager.Tag_FX;
			// Getters called without true return 0 for a muted channel, so the source starts
			// silent.
			sound_source.volume = music_manager.get_fx_volume();
		} else if (music) {
			// Music sources get no tag, so tag-based volume changes in music_manager do not reach
			// them.
			sound_source.volume = music_manager.get_music_volume ();
		} else if (voice) {
			tag = music_manager.Tag_voice;
			sound_source.volume = music_manager.get_voice_volume ();
		} else {
			tag = music_manager.Tag_ambience;
			sound_source.volume = music_manager.get_ambience_volume ();
		}
	}
}
