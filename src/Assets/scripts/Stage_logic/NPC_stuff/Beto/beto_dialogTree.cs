/*
 * Beto's options: a once-only 13-line introduction, a two-line opening on later talks, four topics
 * always listed at level none, and an exit that reaches final_level.
 */
using UnityEngine;

public class beto_dialogTree : Dialog_tree {
	public override void Start(){
		base.Start();

	}
	public override void check_branches_events(){
		base.check_branches_events ();
	}
	public override void create_tree(){
		selected_item = new Dialog_item ("beto_intro_", 1,13, "none","none","none","none");
		// Must come after construction so the saved beto_intro_1 event decides whether the
		// introduction has already been shown.
		selected_item.disapear_after_dialog ();
		starting_dialog = selected_item;

		selected_item = new Dialog_item ("beto_introb_", 1,2, "none","none","none","none");
		secondary_start_dialog = selected_item;

		selected_item = new Dialog_item ("beto_a_", 1,2, "none","none","none","none");
		items.Add (selected_item);

		selected_item = new Dialog_item ("beto_b_",  1,2, "none", "none","none","none");
		items.Add (selected_item);

		selected_item = new Dialog_item ("beto_c_", 1,3, "none","none","none","none");
		items.Add (selected_item);

		selected_item = new Dialog_item ("beto_d_", 1,4, "none","none","none","none");
		items.Add (selected_item);

		selected_item = new Dialog_item ("beto_exit_", 1,2, "none",final_level,"none","none");
		items.Add (selected_item);
	}
}
