/*
 * Marks the walrus awake and swaps its sleeping object for the standing one.
 */
using UnityEngine;

public class wal_anim_script : MonoBehaviour {
public GameObject walstand,walsleep;
	private void set_awake(){
		root.add_event ("walawake");
		walstand.SetActive (true);
		walsleep.SetActive (false);
	}
}
