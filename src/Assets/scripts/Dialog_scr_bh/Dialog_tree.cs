/*
 * Runs a menu-driven conversation with one actor. Start builds the items through create_tree, and
 * start_conversation blocks input and plays an opening. continue_conversation rebuilds the
 * branches, keeps the items that fit the current level, branch and once-only state, and spawns one
 * button for each. A click reaches select_item, which applies the item's branch changes, moves
 * actual_level to its next_level and passes its lines to root.text_manager. Once actual_level is
 * final_level, the next continue_conversation ends the conversation and unblocks input. Subclasses
 * override create_tree and check_branches_events.
 */
using UnityEngine;
using System.Collections.Generic;


public interface Iclick_target_parent{
	void OnMouseUpAsButton ();
	void OnMouseUp ();
	void OnMouseEnter();
	void OnMouseExit();
	void OnMouseOver();
	void OnMouseDown();
	
}
public class Dialog_tree : MonoBehaviour {
	public Dialog_item selected_item;
	public Dialog_item starting_dialog;
	public Dialog_item secondary_start_dialog;
	public List<Dialog_item> items = new List<Dialog_item>();
	public List<Dialog_item> current_items = new List<Dialog_item>();
	public List<string> branches = new List<string>();
	
	public string actual_level = "none";
	public string final_level = "exit";
	public string any_level = "any_level";

	public List<btn_dialog_bh> btn_items = new List<btn_dialog_bh> ();

	public GameObject btn_item_prefab_override;
	GameObject btn_item_prefab;
	btn_dialog_bh _instance;
	public float y_offset = 0f;

	public talkable_actor_default_bh dialog_actor;

	public virtual void Start(){
		if (btn_item_prefab_override == null) {
			btn_item_prefab = root.Obj_repo.btn_dialog_item;
		} else {
			btn_item_prefab = btn_item_prefab_override;
		}
		branches.Add ("none");
		create_tree ();
		// Reversed so that the first item added gets the largest y offset in create_UI, and the
		// last one added, usually the exit, sits at offset 0.
		items.Reverse ();
	}

	public virtual void start_conversation(){
		root.current_dialog_tree = this;
		root.Input_blocked = true;
		actual_level = "none";
		// A starting dialog plays each time unless it is once-only and already recorded; in that
		// case the secondary opening takes over. Only the last path builds the menu.
		if(reproduce_starting_dialog()){
			actual_level = starting_dialog.next_level;
			start_dialog(starting_dialog);
		} else if(secondary_start_dialog != null){ //break off, prepararse para responder o retirarse
			start_dialog (secondary_start_dialog);
		} else {
			continue_conversation ();
		}
	}

	bool reproduce_starting_dialog(){
		if (starting_dialog != null && starting_dialog.check_dialog_happend () == false) {
			return true;
		} else {
			return false;
		}
	}

	public virtual void continue_conversation(){
		check_branches_events ();
		if (actual_level == final_level) {
			end_conversation();
		} else {
			set_current_items ();
			create_UI ();
		}
	}

	/// <summary>
	/// Empties the list and reopens only "none", so branches changed by select_item last only until
	/// the next continue_conversation, unless an override reopens them.
	/// </summary>
	public virtual void check_branches_events(){reset_branches();set_branch ("none");} 

	public virtual void end_conversation(){
		root.current_dialog_tree = null;
		root.Input_blocked = false;
	}

	public virtual void create_tree(){
		var _talk_points = new List<Talk_item>();
		_talk_points.Add(new Talk_item(root.player_script, "gracias tomas!", "talk", true, 5f));
		selected_item = new Dialog_item ("testing 1: la marta martosa martea en la arena", "none", "none", _talk_points);
		items.Add(selected_item);
		_talk_points.Clear();
		_talk_points.Add(new Talk_item(root.player_script, "bye rodrigo.", "talk", true, 5f));
		_talk_points.Add(new Talk_item(dialog_actor, "bye muchi muchi muuu", "talk", true, 5f));
		selected_item = new Dialog_item ("byeee", "none", final_level, _talk_points);
		items.Add(selected_item);
	}

	public void create_exit_link(string title, List<Talk_item> _diags ){
		selected_item = new Dialog_item (title, "none", final_level, _diags);
		items.Add(selected_item);
	}

	public void set_current_items(){
		current_items.Clear ();
		foreach (Dialog_item _item in items) {
			// An item is listed when it is on the current level or any_level, is not a once-only
			// item already shown, and its branch is open.
			if( _item.tree_level == actual_level || _item.tree_level == any_level){
				if(_item.check_dialog_happend() == false){
					if(branches.Contains(_item.branch_name)){
						current_items.Add (_item);
					}
				}
			}
		}
	}

	public void reset_branches(){
		branches.Clear ();
	}
	public void set_branch(string _name, bool _open = true){
		if (_open) {
			if(branches.Contains(_name) == false){
				branches.Add(_name);
			}
		} else {
			if(branches.Contains(_name)){
				branches.Remove(_name);
			}
		}
	}

	public void set_branches(List<string> _branches, bool _open = true){
		if(_branches == null){
			return;
		}
		foreach (string _s in _branches) {
			set_branch (_s, _open);
		}
	}

	public virtual void create_UI(){
		y_offset = 0;
		int _counter = 0;
		foreach (Dialog_item _item in current_items) {
			_instance = Instantiate (btn_item_prefab).GetComponent<btn_dialog_bh>();
			// The index is the item's position in current_items, and select_item reads it back, so
			// current_items must not change while the buttons exist.
			_instance.Init (this, _item.Title,current_items.IndexOf(_item),y_offset);
			_instance.transform.parent = root.inventory.transform.parent;
			_instance.transform.localPosition = new Vector3(0,y_offset,Camera.main.transform.position.z + 0.5f);
			_instance.transform.localScale = new Vector3 (1,1,1);
			if (root.mobile == true && _counter % 2 != 0) {
				_instance.change_back_alpha(constNames.BTN_DIALOG_BACKGROUND_ALTERNATE_ALPHA);
			}
			btn_items.Add (_instance);
			// Buttons stack: each one starts at the previous offset plus the previous height.
			y_offset = _instance.next_offset();
			_counter ++;

		}
	}
	
	public virtual void clear_UI(){
		foreach (btn_dialog_bh _btn in btn_items) {
			Destroy(_btn.gameObject);
		}
		btn_items.Clear ();
	}

	public virtual void select_item(int _indx){
		selected_item = current_items [_indx];
		set_branches (selected_item.open_branches);
		set_branches (selected_item.close_branches, false);
		// Set before the lines play, so the next continue_conversation lists the options of that
		// level, or ends the conversation when it is final_level.
		actual_level = selected_item.next_level;
		start_dialog (selected_item);
		clear_UI ();
	}

	public virtual void start_dialog(Dialog_item _diag){
		_diag.check_save_event ();
		root.text_manager.set_conversation(_diag.dialog_sequence, true);
	}

	public void check_new_branches(){
		foreach (string _s in selected_item.open_branches) {
			branches.Add(_s);
		}
		foreach (string _s in selected_item.close_branches) {
			branches.Remove(_s);
		}
	}

}
