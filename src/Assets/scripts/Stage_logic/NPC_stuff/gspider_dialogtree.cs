/*
 * Conversation with a sub-level c, where three topics each record an event and together unlock a
 * fourth about a cassette. Buying the VHS replaces that path with a purchase option, and the exit
 * is reachable from both levels.
 */
using UnityEngine;

public class gspider_dialogtree : Dialog_tree {
	string cassete_branch = "cid_knows_vhs";
	string cid_give_discount = "cid_give_discount";
	string cid_buy_VHS = "cid_buy_VHS";
	
	public override void Start(){
		base.Start ();
	}
	public override void check_branches_events(){
		base.check_branches_events ();
		// The cassette branch opens only when all three c topics are recorded and the VHS has not
		// been bought. After buying, branch c stays closed and cid_buy_VHS opens instead.
		if(root.get_event("gspider_c1_1") && root.get_event("gspider_c2_1") && root.get_event("gspider_c3_1") && root.get_event(cid_buy_VHS) == false){
			set_branch(cassete_branch,true);
		}
		if(root.get_event(cid_give_discount) && root.get_event(cid_buy_VHS) == false){
			set_branch(cid_give_discount,true);
		}
		if(root.get_event(cid_buy_VHS) == true){
			set_branch(cid_buy_VHS,true);
		}else {
			set_branch("c",true);
		}
	}
	public override void create_tree(){
		selected_item = new Dialog_item ("gspider_intro_", 1,3, "none","none","none","none");
		selected_item.disapear_after_dialog ();
		starting_dialog = selected_item;
		
		selected_item = new Dialog_item ("gspider_introb_", 1,2, "none","none","none","none");
		secondary_start_dialog = selected_item;

		selected_item = new Dialog_item ("gspider_a_", 1,7, "none","none","none","none");
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("gspider_b_",  1,11, "none", "none","none","none");
		items.Add(selected_item);
		
		// Opens level c: its next_level is c, the c1 to c3 topics stay on c, and c4 returns to
		// level none.
		selected_item = new Dialog_item ("gspider_c_", 1,2, "none","c","none","c");
		items.Add(selected_item);

		selected_item = new Dialog_item ("gspider_c1_", 1,6, "c","c","none","none");
		selected_item.event_name = "gspider_c1_1";
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("gspider_c2_", 1,5, "c","c","none","none");
		selected_item.event_name = "gspider_c2_1";
		items.Add(selected_item);

		selected_item = new Dialog_item ("gspider_c3_", 1,5, "c","c","none","none");
		selected_item.event_name = "gspider_c3_1";
		items.Add(selected_item);
		
		
		selected_item = new Dialog_item ("gspider_c4_", 1,5, "c","none","none",cassete_branch);
		items.Add(selected_item);
		
		selected_item = new Dialog_item ("gspider_d_",  1,3, "none", "none","none",cid_give_discount);
		items.Add(selected_item);
		
		// The title gspider_e_q labels the button; the lines are gspider_e_1 and gspider_e_2.
		selected_item = new Dialog_item ("gspider_e_q", 1,2, "none","none","gspider_e_",cid_buy_VHS);
		items.Add(selected_item);
		
		// any_level lists the exit at both level none and level c.
		selected_item = new Dialog_item ("gspider_exit_",  1,2, any_level, final_level,"none","none");
		items.Add(selected_item);
		
	}
}
