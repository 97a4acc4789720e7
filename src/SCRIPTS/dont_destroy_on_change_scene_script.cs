/*
 * Keeps this GameObject alive across scene loads from Awake onward.
 */
using UnityEngine;

public class dont_destroy_on_change_scene_script : MonoBehaviour {

	
	void Awake () {

		DontDestroyOnLoad(gameObject);
	
	}
	
}
