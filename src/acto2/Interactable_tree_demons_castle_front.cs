/*
 * Three characters present only after "cidescapesbase" and before "cidhotdogdemons". Once
 * "cidgstuff" is set, "hotdog_card" is accepted. Before that, the card gets a refusal line and
 * other items make the player walk without using them. After use, the object records
 * "cidhotdogdemons", becomes cutscene director and sends jessy, jeff and steve to exit_node one
 * second apart before releasing input.
 */
using UnityEngine;

public class Interactable_tree_demons_castle_front : Interactable_actor , Idirectable {
	public Game_Character jeff;
	public Game_Character jessy;
	public Game_Character steve;
	public GameObject exit_node;
	public HoleNodeGrid hole;

	/// <summary>
	/// The real name is saved in Start and restored on hover once "cid3demnames" is set.
	/// </summary>
	string buffered_displayname;
	int movie_step;

	public override void Start(){
		if (!root.get_event ("cidescapesbase")||root.get_event("cidhotdogdemons")) {
			gameObject.SetActive (false);		
		} else {
			jessy.look_left ();
			// hole is optional; it is checked for null here and again at the last step.
			if (hole != null) {
				hole.setactive (true);
			}
			buffered_displayname = display_name;
			display_name = "weird_demons";
			remove_combine_item = true;
			end_use_item_dialog = new string[]{ "cid_demons_hotdcard_1", "cid_demons_hotdcard_2", "cid_demons_hotdcard_3", "cid_demons_hotdcard_4", "cid_demons_hotdcard_5", "cid_demons_hotdcard_6","cid_demons_hotdcard_7" };
		}
	}
	public override void special_mouseenter_function(){
		if(root.get_event("cid3demnames")){
			display_name = buffered_displayname;
		}
	}
	public override void use_with_item_selected(){
		if (root.get_event ("cidgstuff")) {
			if (check_combination ("hotdog_card")) {
				look_delay ();
			}
		} else if (check_item_selected_vs_string ("hotdog_card")) {
			create_player_monologe (new string[]{ "cid_demons_hotdcard_no" });
		} else {
			current_user.check_walk_to_dont_use_item (this);		
		}
	}

	public override void complete_use_item_action(){
		base.complete_use_item_action ();
		jeff.body.SetBool ("card", true);
		// After one second, steve walks to a point 1 unit right of and 0.5 units above jeff.
		Invoke ("steve_go_read", 1f);
	}
	public override void end_use_item_action(){
		root.add_event ("cidhotdogdemons");
		root.current_cutscene_director = this;
		create_player_monologe (end_use_item_dialog);

	}


	void set_timer(float _t){
		Invoke ("continue_script", _t);
	}

	public void continue_script(){
		// Incremented before the switch, so the first call runs case 1, and calls after case 4 do
		// nothing.
		movie_step++;
		switch(movie_step){
		case 1:
			ch_go (jessy);
			set_timer (1f);
			break;
		case 2:
			ch_go (jeff);
			set_timer (1f);
			break;
		case 3: 
			ch_go (steve);
			set_timer (1f);
			break;
		case 4:
			// Clears the look target that look_delay set to jeff before handing control back.
			root.player_script.set_look_follow_target (null);
			if (hole != null) {
				hole.setactive (false);
			}
			root.current_cutscene_director = null;
			root.Input_blocked = false;
			break;
		}
	}
	void look_delay(){
		root.player_script.set_look_follow_target (jeff.gameObject);
	}
	void ch_go(Game_Character _ch){
		_ch.walk_to (exit_node,false);
	}
	void steve_go_read(){
		steve.walk_to (jeff.transform.position+new Vector3(1f,0.5f),false);
	}
}
