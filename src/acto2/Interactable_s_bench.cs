/*
 * A bench that explodes when peanuts are used on it. The peanuts are removed and a pidgeon
 * cutscene director is stepped. "s_bench_expl" and "feather_expl" are recorded, so Start can
 * restore the exploded sprite, hidden pidgeon, smoke and feather on later loads.
 * combine_with_items_selected and continue_movie each call check_script with the director's
 * current step, and end_pidgeon_movie finally runs the base end of item use.
 */
using UnityEngine;

public class Interactable_s_bench : Interactable_object {
	public Sprite exploded_bench;

	string event_expl = "s_bench_expl";
	string event_feather ="feather_expl";
	bool can_explode = true;

	public Cutsene_director_pidgeon_expl cutsceneDirector_pidgeon;
	public GameObject feather;
	public GameObject pidgeon;
	public GameObject smoke;
	public  Animator pidgeon_anim;

	public AudioClip sfx_use_peanuts;


	string[] combine_ids = new string[]{ "peanuts" };
	public override void Start ()
	{
		if (root.get_event (event_expl)) {
			sp_render.sprite = exploded_bench;
			pidgeon.SetActive (false);
			pidgeon_anim.gameObject.SetActive (false);
			can_explode = false;
			change_name ();
			smoke.SetActive(true);
		}
		// The feather shows only while its explosion event exists and "feather" is not yet set.
		if (root.get_event (event_feather) && !root.get_event("feather")) {
			feather.SetActive (true);

		}
	}
	public void change_name(){
		display_name = "exploded_bench_name";
		look_dialog = new string[]{ "exploded_bench_exam" };
		cant_use_dialog = new string[]{ "exploded_bench_nograb" };
	}

	public override void use_with_item_selected(){
		// After an explosion, or when an exploded bench is reloaded, no item is accepted and
		// nothing is said.
		if (can_explode) {
			for (int i = 0; i < combine_ids.Length; i++) {
				if (check_combination (combine_ids [i])) {
					root.remove_item (combine_ids [i]);

					return;
				}
			}
		}
		return;
	}

	public override void complete_use_item_action(){
		music_manager.play_sound (sfx_use_peanuts);
		base.complete_use_item_action ();
	}

	/// <summary>
	/// Left empty, so the base end of item use runs only from end_pidgeon_movie.
	/// </summary>
	public override void end_use_item_action(){
		
	}
	public override void combine_with_items_selected(){
		cutsceneDirector_pidgeon.parent_script = this;
		cutsceneDirector_pidgeon.check_script (cutsceneDirector_pidgeon.step_indx);
		change_name ();
	}
	public void continue_movie(){
		// Events are recorded before the director steps on, so a reload after this point restores
		// the exploded state.
		root.add_event (event_expl);
		root.add_event (event_feather );
		cutsceneDirector_pidgeon.check_script (cutsceneDirector_pidgeon.step_indx);

	}
	public void end_pidgeon_movie(){
		base.end_use_item_action ();
	}
	public void start_smoke(){
		smoke.SetActive (true);
	}
}
