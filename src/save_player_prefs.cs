/*
 * On click, asks root to save the player's preferences.
 */
using UnityEngine;

public class save_player_prefs : MonoBehaviour {

	void OnMouseUpAsButton() {
		root.save_player_prefs ();
	}
}
