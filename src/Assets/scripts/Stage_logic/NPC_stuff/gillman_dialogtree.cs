/*
 * Gill-man conversation that unlocks topics one at a time while the headphones are on, then
 * switches to a calmer set after the last topic records headphones_off. Branch state and the
 * secondary opening both come from saved events, which is why start_conversation refreshes them
 * first.
 */
using UnityEngine;

public class gillman_dialogtree : Dialog_tree {
	Dialog_item calm_start;
	string headphones_off = "headphones_off";
	string headphones_on = "headphones_on";
	
	public override void Start(){
		base.Start ();
	}
	public override void check_branches_events(){
		base.check_branches_events ();

		if(root.get_event(headphones_off)){
			// After headphones_off, only calm_start, the headphones_off topics and the exit
			// remain; the headphones_on topics lose their branch.
			set_branch(headphones_off,true);
			secondary_start_dialog = calm_start;
		} else {
			set_branch(headphones_on,true);
			// Each recorded topic unlocks the next. A once-only item such as gillman_d_ records
			// its title, gillman_d_1, when played, and that opens branch e here.
			if(root.get_event("gillman_a_1")){
				set_branch("b",true);
			}
			if(root.get_event("gillman_b_1")){
				set_branch("c",true);
			}
			if(root.get_event("gillman_c_1")){
				set_branch("d",true);
			}
			if(root.get_event("gillman_d_1")){
				set_branch("e",true);
			}
			if(root.get_event("gillman_e_1")){
				set_branch("f",true);
			}
			if(root.get_event("gillman_f_1")){
				set_branch("g",true);
			}
		}
	}
	public override void start_conversation(){
		// Runs before the base so that secondary_start_dialog is already calm_start when the
		// opening is chosen.
		check_branches_events ();
		base.start_conversation ();

	}
	public override void create_tree(){
		selected_item = new Dialog_item ("gillman_intro_", 1,4, "none","none","none","none");
		selected_item.disapear_after_dialog ();
		starting_dialog = selected_item;

		selected_item = new Dialog_item ("gillman_introb_",1,2, "none","none","none","none");
		calm_start = selected_item;

		selected_item = new Dialog_item ("gillman_a_", 1,4, "none","none","none",headphones_on);
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("gillman_b_",  1,2, "none", "none","none",headphones_on);
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("gillman_c_", 1,4, "none","none","none",headphones_on);
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("gillman_d_", 1,2, "none","none","none",headphones_on);
		selected_item.disapear_after_dialog ();
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("gillman_e_", 1,2, "none","none","none","e");
		selected_item.disapear_after_dialog ();
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("gillman_f_", 1,2, "none","none","none","f");
		selected_item.disapear_after_dialog ();
		items.Add(selected_item);

		selected_item = new Dialog_item ("gillman_g_", 1,3, "none","none","none","g");
		selected_item.disapear_after_dialog ();
		// Inserts a one-second, unskippable radio animation between the second and third lines,
		// spoken by the second line's actor; index 2 is valid because the sequence has three
		// lines.
		selected_item.dialog_sequence.Insert(2, new Talk_item("none","talk",true,5){
			talk_animation = "radio",
		skip_able = false,
		time = 1f,
		actor = selected_item.dialog_sequence[1].actor});
		// Playing this option records headphones_off, which switches the next branch check to the
		// calm set.
		selected_item.event_name = headphones_off;
		items.Add(selected_item);

		selected_item = new Dialog_item ("gillman_ar_", 1,5, "none","none","none",headphones_off);
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("gillman_br_",  1,5, "none", "none","none",headphones_off);
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("gillman_cr_", 1,3, "none","none","none",headphones_off);
		items.Add(selected_item);

		selected_item = new Dialog_item ("gillman_exit_",  1,2, "none", final_level,"none","none");
		items.Add(selected_item);
		

	}

}
