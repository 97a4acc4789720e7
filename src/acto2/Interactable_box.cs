/*
 * A box that takes two grabs. The first grab only plays a sound, swaps the sprite and starts a
 * monologue. The second grab adds "party_horn" and runs the base completion. end_use_action clears
 * first_grab, and continue_script ends that monologue and orders the player to grab again.
 */
using UnityEngine;

public class Interactable_box : Interactable_object , Idirectable {

	public AudioClip sfx_open;
	bool first_grab = true;

	public override void Start(){
		grab_id = "mush_fertilizer";
		base.Start ();
	}
	public override void complete_use_action(){
		
		if (first_grab) {
			music_manager.play_sound (sfx_open);
			sp_render.sprite = sp_replace_grab;
			animate_end_use ();
		} else {
			root.add_item ("party_horn", 1, true);
			base.complete_use_action ();
		}
	}
	public override void end_use_action(){
		if (first_grab) {
			first_grab = false;
			root.current_cutscene_director = this;
			create_player_monologe (end_use_dialog);
		} else {
			root.Input_blocked = false;
		}
	}

	public override void use_action(){
		base.use_action ();
	}
	public void continue_script(){
		// A short delay before end_cutscene, which queues the second grab.
		Invoke ("end_cutscene",.1f);
	}

	public void end_cutscene(){
		root.current_cutscene_director = null;
		root.player_script.ai_action ("grab", this);
	}
}
