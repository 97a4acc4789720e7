/*
 * Dark Albation conversation whose options depend on saved events and an inventory item. The
 * chalkboard's look line also changes once the chalkboard topic has been heard.
 */
using UnityEngine;

public class darkalb_treediag : Dialog_tree {
	public Interactable_object chalkboard;
	string event_chalk = "darlair_chalkboard";
	string event_lavafall_open = "openlavafall";
	
	public override void Start(){
		base.Start ();
		check_chalkboard_event ();

	}
	public override void check_branches_events(){
		base.check_branches_events ();
		check_chalkboard_event ();

		// Before the lavafall opens: with mod_remote in the inventory, branch g opens until its
		// once-only item records darkalb_g_1, then gr opens instead; without it, e opens; f is
		// always open. After the lavafall opens, fr opens once first_time_cave_jail is recorded,
		// otherwise f.
		if(root.get_event(event_lavafall_open) == false){
			if(root.get_item("mod_remote") != null){
				if(root.get_event ("darkalb_g_1") == false){
					set_branch ("g",true);
				} else {
					set_branch ("gr",true);
				}
			}else {
				set_branch ("e",true);
			}
			set_branch ("f",true);
		} else {
			
			if(root.get_event ("first_time_cave_jail")){
				set_branch ("fr",true);
			}else {
				set_branch ("f",true);
			}
		}
	}
	void check_chalkboard_event(){
		if(root.get_event(event_chalk)){
			// Runs at Start and on every branch check, so the switch takes effect in the same
			// conversation once darkalb_e_ records the chalkboard event.
			chalkboard.look_dialog[0] = "chalckboard_exam_b";
		}

	}
	public override void create_tree(){
		selected_item = new Dialog_item ("name_intro_", 1,1, "none","none","none","none");
		selected_item.disapear_after_dialog ();
	
		selected_item = new Dialog_item ("darkalb_intro_", 1,2, "none","none","none","none");
		secondary_start_dialog = selected_item;
		selected_item = new Dialog_item ("darkalb_a_", 1,7, "none","none","none","none");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("darkalb_b_",  1,11, "none", "none","none","none");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("darkalb_c_", 1,6, "none","none","none","none");
		items.Add(selected_item);

		selected_item = new Dialog_item ("darkalb_d_",1,4, "none","none","none","none");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("darkalb_e_", 1,13, "none","none","none","e");
		selected_item.event_name = event_chalk;
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("darkalb_f_", 1,4, "none","none","none","f");
		items.Add(selected_item);

		selected_item = new Dialog_item ("darkalb_fr_", 1,10, "none","none","none","fr");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("darkalb_g_",  1,6, "none", "none","none","g");
		// Once shown, it records darkalb_g_1, which hides it and makes check_branches_events open
		// gr instead of g.
		selected_item.disapear_after_dialog();
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("darkalb_gr_", 1,2, "none","none","none","gr");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("darkalb_exit_",  1,3, "none", final_level,"none","none");
		items.Add(selected_item);
		

	}
}
