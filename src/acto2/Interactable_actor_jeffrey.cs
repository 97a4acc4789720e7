/*
 * Runs a short drinking cutscene for this actor after an item is used on it, and hides the actor
 * once "act2" is set. On start, "wiskyjeff" restores the drinking state. end_use_item_action
 * resets the step counter, makes this object cutscene director and records the event through
 * combine_with_items_selected. continue_script then advances one step per call.
 */
using UnityEngine;
public class Interactable_actor_jeffrey : Interactable_actor , Idirectable{
		public Animator body;
		public GameObject step_direction;
		/// <summary>
		/// Cutscene step: reset to 0 in end_use_item_action and incremented at the end of every
		/// continue_script call.
		/// </summary>
		int _movie_step;
		string event_wishkey_jeff = "wiskyjeff";
		

		public override void Start(){
			if (root.get_event (event_wishkey_jeff)) {
				combine_id = "none";
				add_wisky ();
				body.SetBool ("whiskey", true);
			}
			if (root.get_event ("act2")) {
				gameObject.SetActive (false);
			}
		}
		public void add_wisky(){
			can_talk = false;
		}
		public override void combine_with_items_selected(){
			body.SetBool ("nodrink", true);
			body.SetTrigger ("grab");
			add_wisky ();
			root.add_event (event_wishkey_jeff);
		}

		public override void end_use_item_action(){
			_movie_step = 0;
			root.current_cutscene_director = this;
			combine_with_items_selected ();
		}
		public void continue_script(){
			// Steps 0 and 2 call themselves again through Invoke after 2 seconds; steps 1 and 3
			// wait for an outside call.
			if (_movie_step == 0 ) {
				body.SetTrigger ("drink");
				Invoke ("continue_script", 2f);
			}
		
			if (_movie_step == 1 ) {
				create_player_monologe (end_use_item_dialog);
			}
			if (_movie_step == 2 ) {
				root.player_script.copy_direction (step_direction);
				cid_give ();
				Invoke ("continue_script", 2f);
			}
			// Last step: clears the animator flags' effect, drops this object as director and
			// unblocks input.
			if (_movie_step == 3) {
				body.SetBool ("nodrink", false);
				body.SetTrigger ("drink");
				root.current_cutscene_director = null;
				root.Input_blocked = false;
			}
			_movie_step++;

		}

		void cid_give(){
			root.player_script.clean_character_actions ();
			root.player_script.animate ("grab");
			// cid_end_give runs after the grab animation delay, so the item is taken once the
			// player's grab animation has played.
			Invoke ("cid_end_give", constNames.TIME_CID_GRAB_ANIMATION_TIME);
		}
		void cid_end_give(){
			grab_item ();
			body.SetBool ("floor_bottle", false);
			root.player_script.clean_character_actions ();
			root.player_script.animate ("end_grab");
		}
}
