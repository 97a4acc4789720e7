/*
 * Builds the player's dialog choices for the door scene and hands control back to the door
 * cutscene when the conversation ends. Three standalone options each disappear after use. A fourth
 * option starts a chain: it opens branch "d1", the item tagged "d1" opens "d2", and the "d2" item
 * passes final_level where every other item passes "none".
 */
using UnityEngine;

public class dialog_cutscene_vigo_door : Dialog_tree
{
	public cutscene_vigo_door continue_cutscene_obj;
	
	public dialog_cutscene_vigo_door ()
	{
	}
	// Use this for initialization
	public override void Start ()
	{
		base.Start();	
	}
	
	public override void check_branches_events()
	{
	}
	
	public override void create_tree()
	{
		
		//Opciones del player
		selected_item = new Dialog_item("cid_vigo_front_a_", 1, 4, "none", "none", "none", "none");
		selected_item.disapear_after_dialog();
		items.Add(selected_item);
		selected_item = new Dialog_item("cid_vigo_front_b_", 1, 2, "none", "none", "none", "none");
		selected_item.disapear_after_dialog();
		items.Add(selected_item);
		selected_item = new Dialog_item("cid_vigo_front_c_", 1, 4, "none", "none", "none", "none");
		selected_item.disapear_after_dialog();
		items.Add(selected_item);
		
		selected_item = new Dialog_item("cid_vigo_front_d_", 1, 4, "none", "none", "none", "none");
		// Picking this option opens branch "d1", which matches the last argument of the next item.
		selected_item.add_open_branch("d1");
		selected_item.disapear_after_dialog();
		items.Add(selected_item);
		
		selected_item = new Dialog_item("cid_vigo_front_d1_", 1, 2, "none", "none", "none", "d1");
		selected_item.add_open_branch("d2");
		selected_item.disapear_after_dialog();
		items.Add(selected_item);
		
		// Last link of the chain, and the only item that passes final_level instead of "none".
		selected_item = new Dialog_item("cid_vigo_front_d2_", 1, 1, "none", final_level, "none", "d2");
		selected_item.disapear_after_dialog();
		items.Add(selected_item);
	}
	
	public override void end_conversation ()
	{
		// Returns control to the linked cutscene_vigo_door, whose next step follows the dialog.
		continue_cutscene_obj.continue_script();
	}
}
