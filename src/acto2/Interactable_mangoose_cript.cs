/*
 * An actor whose colliders, animation and look text follow "mangfixedleg". Once that event,
 * "chestgrave" and "walawake" are all set, talking to it is redirected to foxy_script and hovering
 * turns off walk_to_talk.
 */
using UnityEngine;

public class Interactable_mangoose_cript : Interactable_actor {
	public Animator body_anim;
	public PolygonCollider2D stand_polly,lie_polly;

	public Interactable_actor foxy_script;

	public override void Start(){
		// Exactly one of the two colliders is enabled. The foxy cutscene calls Start again right
		// after adding the event, which switches them at once.
		lie_polly.enabled = !root.get_event ("mangfixedleg");
		stand_polly.enabled = root.get_event ("mangfixedleg");
		 

		if (!root.get_event ("mangfixedleg")) {
			body_anim.SetTrigger ("leg");
		} else {
			look_dialog = new string[] { "mong_cript_exam_b" };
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
			// Only turns walk_to_talk off; nothing here turns it back on.
			walk_to_talk = false;
		}
	}
}
