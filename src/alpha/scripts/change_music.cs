/*
 * At start plays new_music through music_manager when a clip is assigned.
 */
using UnityEngine;

public class change_music : MonoBehaviour {

	public AudioClip new_music;
	// Use this for initialization
	void Start () {
		

		if ( new_music != null )
		{

			music_manager.play_music(new_music, true);

		}

	}

}
