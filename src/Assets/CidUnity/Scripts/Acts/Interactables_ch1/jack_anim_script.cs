/*
 * Shows the lizard tail on Start when green_lizard_appear is already recorded; set_lizard_tail
 * also records that event.
 */
using UnityEngine;

using UnityEngine.UI;

 public class jack_anim_script: MonoBehaviour {
	
	public GameObject lizard_tail;
	private string event_lizard="green_lizard_appear";
	
	
	void Start ()
	{
		if (root.get_event (event_lizard)) {
			set_lizard_tail ();
	 	}
	}
	
	
	void set_lizard_tail(){
		root.add_event (event_lizard);
		lizard_tail.SetActive (true);
	}
	
}
