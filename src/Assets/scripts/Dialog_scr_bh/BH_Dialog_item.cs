/*
 * Holds one selectable dialog option: the key for its menu label, the level it appears on and the
 * level it leads to, the branch that must be open for it, and the talk lines it plays. A once-only
 * option keeps a saved event keyed by its title through root, so whether it was shown carries over
 * between conversations. Dialog_tree filters items by level, branch and check_dialog_happend, then
 * calls check_save_event when one starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class Dialog_item {
	public string next_level;
	public string tree_level;

	public string title;
	public string branch_name;

	public bool display_only_once = false;

	bool has_been_displayed = false;

	public List<string> close_branches = new List<string> ();
	public List<string> open_branches = new List<string> ();
	public List<Talk_item> dialog_sequence = new List<Talk_item> ();

	public string event_name = "none";
	public Dialog_item(string _title, string _tree_level, string _next_level, List<Talk_item> _dialog_sequence, string _branch_name = "none"){
		dialog_sequence.AddRange (_dialog_sequence);
		title = _title;
		next_level = _next_level;
		tree_level = _tree_level;
		branch_name = _branch_name;
	}
	/// <summary>
	/// Builds numbered talk keys from one prefix. With _dialog_sequence left as "none",
	/// ("beto_a_",1,2) plays beto_a_1 and beto_a_2 and gets the title beto_a_1. With
	/// ("guards_c_q",1,6,...,"guards_c_") it plays guards_c_1 to guards_c_6 and keeps the title
	/// guards_c_q.
	/// </summary>
	public Dialog_item(string _title, int _minindx =1, int _maxindx = 1, string _tree_level = "none", string _next_level = "none", string _dialog_sequence = "none", string _branch_name = "none"){
		string _dialog_names = _title; 
		if (_dialog_sequence != "none") {
			_dialog_names = _dialog_sequence;
		}
		dialog_sequence = create_talk_items (_dialog_names, _minindx, _maxindx);
		if (_dialog_sequence == "none") {
			title = _title + _minindx.ToString ();
		} else {
			title = _title;
		}
		next_level = _next_level;
		tree_level = _tree_level;
		branch_name = _branch_name;
	}

	public string Title{
		get{
			return root.get_localized_text(title);
		}
	}

	public List<Talk_item> create_talk_items(string title, int minindx,int lastindx){
		List<Talk_item> _talk_items = new List<Talk_item>();
		for(int i = minindx; i <= lastindx;i++)
		{
			_talk_items.Add(new Talk_item(title + i.ToString(), "talk",true,5));
		}
		return _talk_items;
	}

	/// <summary>
	/// Call after construction, once title is final, because the saved event is looked up by title.
	/// </summary>
	public void disapear_after_dialog(){
		display_only_once = true;
		has_been_displayed = root.get_event (title);
	}
	public bool check_dialog_happend(){
		if (display_only_once == true) {
			return has_been_displayed;
		}
		return false;
	}
	public void check_save_event(){
		if(display_only_once == true){
			has_been_displayed = true;
			root.add_event(title);
		}
		if(event_name != "none"){
			root.add_event(event_name);
		}
	}

	public void add_open_branch(string _branch){open_branches.Add (_branch);}
	public void add_close_branch(string _branch){close_branches.Add (_branch);}

}
