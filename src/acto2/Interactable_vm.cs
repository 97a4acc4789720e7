/*
 * An actor shown only once "act2" is set, whose display name changes on hover after
 * "veggym_intro_1".
 */
using UnityEngine;

public class Interactable_vm : Interactable_actor {

	public override void Start(){
		if (!root.get_event ("act2")) {
			gameObject.SetActive (false);
		}
	}
	public override void special_mouseenter_function(){
		if (root.get_event("veggym_intro_1")) {
			display_name = "mr_rodrigez";
		}
	}
}
