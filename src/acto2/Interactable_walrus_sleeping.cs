/*
 * The sleeping walrus, which accepts "cafe_muerte" and consumes it. After use it plays the start
 * dialog as cutscene director. continue_script then records "walawake", fades and reloads
 * "graveyard" with spawn "step_cript". Start hides it once that event exists.
 */
using UnityEngine;

public class Interactable_walrus_sleeping : Interactable_object, Idirectable {
	//body
	public Animator wal_anim;

	public override void Start(){
		remove_combine_item = true;
		combine_id = "cafe_muerte";
		if (root.get_event ("walawake")) {
			gameObject.SetActive (false);
		}
	}

	public override void end_use_item_action(){
		root.current_cutscene_director = this;
		create_player_monologe (start_use_item_dialog);
	}

	//cafe script
	public void continue_script(){
		root.current_cutscene_director = null;
		root.add_event ("walawake");
		root.set_screen_fade (1f, .2f, 3f);
		// The spawn point is set right after change_scene is called.
		root.change_scene ("graveyard", true,true);
		root.player_spawn = "step_cript";
	}
}
