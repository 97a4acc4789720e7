/*
 * Guard options with no once-only starting dialog: each talk opens with guards_intro_1 and
 * guards_intro_2, followed by four topics and an exit, all in branch none.
 */
using UnityEngine;

public class guardsd_dialogtree : Dialog_tree {
	public override void Start(){
		base.Start ();
	}
	public override void check_branches_events(){
		base.check_branches_events ();
	}
	public override void create_tree(){
		selected_item = new Dialog_item ("name_intro_", 1,1, "none","none","none","none");
		selected_item.disapear_after_dialog ();
		
		selected_item = new Dialog_item ("guards_intro_", 1,2, "none","none","none","none");
		secondary_start_dialog = selected_item;
		selected_item = new Dialog_item ("guards_a_", 1,4, "none","none","none","none");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("guards_b_",  1,22, "none", "none","none","none");
		items.Add(selected_item);
		
		// The title guards_c_q labels the button, while the six lines come from the separate
		// prefix, guards_c_1 to guards_c_6.
		selected_item = new Dialog_item ("guards_c_q", 1,6, "none","none","guards_c_","none");
		items.Add(selected_item);

		selected_item = new Dialog_item ("guards_d_", 1,9, "none","none","none","none");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("guards_exit_",  1,1, "none", final_level,"none","none");
		items.Add(selected_item);
	}
}
