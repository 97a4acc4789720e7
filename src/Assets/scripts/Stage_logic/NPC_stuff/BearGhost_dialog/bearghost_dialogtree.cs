/*
 * Ghost conversation in which every explanation ends with a groan line, and one option hands
 * control to a cutscene director. There is no starting dialog, so each conversation opens with
 * cute_gost_notalk_1 and cute_gost_notalk_2.
 */
using UnityEngine;

public class bearghost_dialogtree : Dialog_tree {
	const string bear_groar = "cute_gost_notalk_2";
	const string cid_groar = "cute_gost_notalk_3";
	public Interactable_actor movie_director;
	public override void Start(){
		base.Start ();
	}
	public override void check_branches_events(){
		base.check_branches_events ();
	}
	public override void create_tree(){
		selected_item = new Dialog_item ("cute_gost_notalk_", 1,2 ,"none", "none","none", "none");
		secondary_start_dialog = selected_item;

		selected_item = new Dialog_item ("ghostexpl_a_",1,1,"none", "none", "none", "none");
		selected_item.dialog_sequence.Add(new Talk_item(bear_groar, "talk",true,5));
		items.Add(selected_item);

		selected_item = new Dialog_item ("ghostexpl_b_",1,1,"none", "none", "none", "none");
		selected_item.dialog_sequence.Add(new Talk_item(bear_groar, "talk",true,5));
		items.Add(selected_item);

		selected_item = new Dialog_item ("ghostexpl_c_",1,1,"none", "none", "none", "none");
		selected_item.dialog_sequence.Add(new Talk_item(bear_groar, "talk",true,5));
		items.Add(selected_item);

		// Built with the title and single line cute_gost_notalk_31. The title is then reset to
		// cid_groar so start_dialog recognizes it, and its one line becomes "none" with time 0
		// before it leads to final_level.
		selected_item = new Dialog_item ("cute_gost_notalk_3",1,1,"none", final_level, "none", "none");
		selected_item.title = cid_groar;
		selected_item.dialog_sequence[0].dialog = "none";
		selected_item.dialog_sequence[0].time = 0;
		items.Add(selected_item);

		selected_item = new Dialog_item ("ghostexpl_exit_",1,1,"none", final_level, "none", "none");
		selected_item.dialog_sequence.Add(new Talk_item(bear_groar, "talk",true,5));
		items.Add(selected_item);
	}

	public override void start_dialog(Dialog_item _diag){
		// Sets the cutscene director before base.start_dialog plays the lines; movie_director must
		// implement Idirectable for the cast.
		if(_diag.title == bearghost_dialogtree.cid_groar){//cute_gost_notalk_3
			root.current_cutscene_director = (Idirectable)movie_director;
		}
		base.start_dialog (_diag);
	}
}
