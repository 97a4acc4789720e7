/*
 * Ghost explorer's options: a once-only five-line introduction recorded as ghostexpl_intro_1, a
 * two-line opening afterwards, four topics always shown at level none, and an exit to final_level.
 * check_branches_events adds nothing beyond the base reset.
 */
using UnityEngine;

public class ghost_dialogtree : Dialog_tree {
	public override void Start(){
		base.Start ();
	}
	public override void check_branches_events(){
		base.check_branches_events ();
	}
	public override void create_tree(){
		selected_item = new Dialog_item ("ghostexpl_intro_", 1,5, "none","none","none","none");
		selected_item.disapear_after_dialog ();
		starting_dialog = selected_item;

		selected_item = new Dialog_item ("ghostexpl_introb_", 1,2, "none","none","none","none");
		secondary_start_dialog = selected_item;

		selected_item = new Dialog_item ("ghostexpl_a_", 1,4, "none","none","none","none");
		items.Add(selected_item);
		
		// Plays twelve lines, ghostexpl_b_1 to ghostexpl_b_12.
		selected_item = new Dialog_item ("ghostexpl_b_",  1,12, "none", "none","none","none");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("ghostexpl_c_", 1,6, "none","none","none","none");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("ghostexpl_d_", 1,10, "none","none","none","none");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("ghostexpl_exit_",  1,3, "none", final_level,"none","none");
		items.Add(selected_item);
	}
}
