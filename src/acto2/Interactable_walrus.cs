/*
 * A tavern actor that is put to sleep with an item, after which its keys can be taken. Start hides
 * it in act two, or restores the sleeping state when "walrus_sleep_tabern" is set. Item use is
 * checked only after "cidwalkeyknow". A successful combine calls get_glass, which records the
 * sleep event and swaps the dialogs. end_use_item_action then plays a conversation that includes a
 * sleep step on the walrus behaviour.
 */
using System.Collections.Generic;
using UnityEngine;
public class Interactable_walrus : Interactable_actor {
	public Animator body;
	public talkable_actor_default_bh walrus;
	string event_sleep_tabern = "walrus_sleep_tabern";
	string event_grab = "grab_walromkey";
	// Use this for initialization
	public override void Start () {
		check_real_name ();
		// The act two check takes priority over restoring the sleeping state.
		if (root.get_event ("act2")) {
			gameObject.SetActive (false);
		}else if (root.get_event (event_sleep_tabern)) {
			go_sleep ();
			get_glass ();
			if (root.get_event (event_grab)) {
				// The keys were already taken, so this turns off again the use that get_glass
				// re-enabled.
				can_be_use = false;
			}
		}
		// Base Start runs last, after these overrides.
		base.Start ();
	}
	public void check_real_name(){
		if (root.get_event ("diag_walrus_tabern_intro_1")) {
			display_name = "walrus_name";
		}
	}
	public override void special_mouseenter_function ()
	{
		check_real_name ();
	}
	public override void use_with_item_selected ()
	{
		// Before "cidwalkeyknow" the player walks over without using the item; combine_id is
		// checked only afterwards.
		if (root.get_event ("cidwalkeyknow")) {
			check_combination (combine_id);
		} else {
			current_user.check_walk_to_dont_use_item (this);
		}
	}

	/// <summary>
	/// While the walrus is awake, certain held items get their own monologue. Once it sleeps, every
	/// item falls through to the base refusal.
	/// </summary>
	public override void cant_use_item_action(){
		if (root.get_event (event_sleep_tabern)) {
			base.cant_use_item_action();
		} else if (check_item_selected_vs_string ("romkeys")) {
			create_player_monologe (new string[] { "romeros_use_romkeys" });
		} else if (check_item_selected_vs_string ("pills_glass")) {
			create_player_monologe (new string[] { "bigguy_moreinfo" }, "cant_grab");
		} else if (check_item_selected_vs_string ("empty_glass")) {
			create_player_monologe (new string[] { "bigguy_empty" }, "cant_grab");
		} else if (check_item_selected_vs_string ("water_glass")) {
			create_player_monologe (new string[] { "bigguy_water" }, "cant_grab");
		} else if (check_item_selected_vs_string ("mongoose_wallet_empty")) {
			create_player_monologe (new string[] { "walrus_item_wallet_1", "walrus_item_wallet_2", "walrus_item_wallet_3", "walrus_item_wallet_4", "walrus_item_wallet_5", "walrus_item_wallet_6", "walrus_item_wallet_7" });
		} else {
			base.cant_use_item_action ();
		}
	}
	//grab for romeoro/mangoose item
	public override void grab_item(){
		// Grants both items and records "grab_walromkey", so Start keeps use disabled on reload.
		root.add_item ("romkeys", 1,true);
		root.add_item ("rabitfoot", 1,true);
		root.add_event (event_grab);
		can_be_use = false;
	}
	public override void combine_with_items_selected(){
		get_glass ();

	}

	public override void end_use_item_action(){

		List<Talk_item> _ti = new List<Talk_item> ();
		_ti.Add (new Talk_item ("walrus_item_pill_end_1","drink",false,2.1f));
		_ti.Add (new Talk_item ("walrus_item_pill_end_2","talk",true,5f));
		// This entry addresses the walrus behaviour with "go_sleep" and a 0.5 second duration
		// instead of a text key.
		_ti.Add (new Talk_item (walrus, "none", "go_sleep", false, .5f));
		_ti.Add (new Talk_item ("walrus_item_pill_end_3","talk",true,5f));

		root.text_manager.set_conversation (_ti);
	}

	void go_sleep(){
		body.SetBool ("sleep", true);
	}
	void change_description_sleep_tabern(){
		cant_talk_dialog = new string[]{"bigguy_exam_sleep"};
		look_dialog = new string[]{"bigguy_exam_sleep"};
		cant_use_dialog = new string[]{"bigguy_nograb_sleep"};
		// Use is enabled so the keys can be grabbed from the sleeping walrus; talking is turned
		// off.
		can_be_use = true;
		can_talk = false;
	}
	void get_glass(){
		root.add_event (event_sleep_tabern);
		body.SetBool ("glass", true);
		change_description_sleep_tabern ();
	}
}
