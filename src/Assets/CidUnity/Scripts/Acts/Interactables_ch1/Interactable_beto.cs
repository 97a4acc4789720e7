/*
 * Worker actor that accepts the party horn. Using it makes the player emote. On completion the
 * actor records the hurt event, makes itself the cutscene director, triggers the hammer animation
 * and says one line. continue_script then clears the director and plays the remaining lines. Once
 * hurt, whether just now or restored from the event in Start, the actor's look and refusal lines
 * change, combine_id becomes "none" and talking is disabled.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_beto : Interactable_actor, Idirectable {

	public Animator beto_anim;
	public Animator hammer_anim;
	private string event_hurt="beto_gets_hurt";


		// Use this for initialization
		public override void Start ()
		{
			combine_id="party_horn";
				base.Start ();

				if (root.get_event (event_hurt)) {
				beto_anim.SetTrigger("start_hurt");
				hammer_anim.gameObject.SetActive(true);
				// On reload the hammer is shown, but its animator is disabled so it does not play
				// again.
				hammer_anim.enabled = false;
				set_betohurt_desc();
			}
		}
	
	public override void special_mouseenter_function ()
	{
		if (root.get_event ("beto_intro_1")) {
			display_name = "worker_name";
		}
	}
		
		public override void use_with_item_selected ()
		{
		
		base.use_with_item_selected ();
		}
		
		public override void use_item_action ()
		{
					
				
				current_user.emote (constNames.EMOTE_PARTY_HORN);

		}
		
		public override void complete_use_item_action ()
		{

			root.add_event (event_hurt);
			// This object becomes the active director. continue_script sets it back to null.
			root.current_cutscene_director=this;
			beto_anim.SetTrigger("hammer");
			set_betohurt_desc();
			create_player_monologe(new string[]{"beto_partyhorn_1"});

		}


		void set_betohurt_desc(){
			look_dialog= new string[]{"worker_exam_b"};
			cant_use_dialog = new string[]{
				"worker_nograb_b"
			};
			combine_id = "none";
			can_talk=false;

		}
	
		
		public override void cant_use_item_action ()
		{
				// Both hammer items get the same dedicated line; every other wrong item falls
				// through to the base refusal.
				if (Last_string_item_combine == "hammer" || Last_string_item_combine == "hammer_and_nails") {
						create_player_monologe (new string[]{"beto_hammer_1"});
				} else {
						base.cant_use_item_action ();
				}
				
		}

	public void continue_script(){
		root.current_cutscene_director=null;
		create_player_monologe(new string[]{"beto_partyhorn_2",
			"beto_partyhorn_3",
			"beto_partyhorn_4",
			"beto_partyhorn_5"});

	}
}
