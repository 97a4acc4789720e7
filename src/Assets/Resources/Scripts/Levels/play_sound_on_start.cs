using UnityEngine;

/// <summary>
/// Plays audio_clip once when the object first starts.
/// </summary>
public class play_sound_on_start : MonoBehaviour {

    public AudioClip audio_clip;

	// Use this for initialization
	void Start () 
    {
        music_manager.play_sound(audio_clip);
	}
	
}
