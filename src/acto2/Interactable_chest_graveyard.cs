/*
 * A chest hidden at scene start unless the event "chestgrave" is set.
 */
using UnityEngine;

public class Interactable_chest_graveyard : Interactable_object {

	public override void Start(){
		if (!root.get_event ("chestgrave")) {
			gameObject.SetActive (false);
		}
	}
}
