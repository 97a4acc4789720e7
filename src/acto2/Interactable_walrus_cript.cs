/*
 * A crypt actor shown only after "walawake", facing left with the "cofre" flag cleared. Once
 * "mangfixedleg", "chestgrave" and "walawake" are set, talking is redirected to foxy_script and
 * hovering turns off walk_to_talk.
 */
using UnityEngine;

public class Interactable_walrus_cript : Interactable_actor {
	public Animator body_anim;
	public Interactable_actor foxy_script;

	public override void Start(){
		// Facing and animator are set before the hide check, so they apply even when the object is
		// then deactivated.
		GetComponent<Game_Character> ().look_left ();
		body_anim.SetBool ("cofre", false);
		if (!root.get_event ("walawake")) {
			gameObject.SetActive (false);
		}
	}
	public override void talk_action(){
		if (root.get_event ("mangfixedleg") && root.get_event ("chestgrave")&& root.get_event ("walawake")) {
			current_user.ai_action ("talk", foxy_script);
		} else {
			base.talk_action ();
		}
	}
	public override void special_mouseenter_function(){
		if (root.get_event ("mangfixedleg")&&root.get_event ("chestgrave")&& root.get_event ("walawake")) {
			walk_to_talk = false;
		}
	}
}
