/*
 * Handles the broken bridge, repaired in two stages with a state event for each. Before nails,
 * "nails" or "hammer_and_nails" is accepted. Nails set "nails_ready" and switch combine_id to
 * "hammer". Either hammer item sets "bridge_fixed" and makes this object the cutscene director.
 * continue_script then fades and reloads "lavafall" at the repair spawn. Start reapplies both
 * events, showing the fixed bridge and hiding this object, or enabling hole_node while still
 * broken.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Interactable_brokenbridge : Interactable_object, Idirectable
{
	public GameObject bridge_go;
	public GameObject bridge_door;
	public HoleNodeGrid hole_node;

	private bool nails;
	private int movie_step;
	
	private string[] diag_nails = new string[]{"broken_bridge_item_nails"};
	private string[] diag_hammer = new string[]{"broken_bridge_item_hammer"};
	private string[] diag_complete = new string[]{"broken_bridge_fadein"};
	
	private string[] array_combinations = new string[]{"hammer_and_nails","nails"};
	
	private string event_nails_ready = "nails_ready";
	private string event_bridge_fixed = "bridge_fixed";
	
	public override void Start ()
	{
		base.Start ();
		if (root.get_event (event_nails_ready)) 
		{
			set_nails();
		}
		if(root.get_event(event_bridge_fixed))
		{
			fix_bridge();
		}else
		{
			hole_node.setactive(true);
		}
	}
	
	private void set_nails()
	{
		nails = true;
		combine_id = "hammer";
	}
	private void fix_bridge()
	{
		bridge_go.SetActive(true);
		bridge_door.SetActive(true);
		base.gameObject.SetActive(false);
	}
	
	public override void use_with_item_selected ()
	{
		if (!nails) 
		{
			check_combinations(array_combinations ,1);
		} else 
		{
			// Once nails are in place, only combine_id, now "hammer", is checked.
			check_combination (combine_id, 1);
		}
	}
	
	public override void use_item_action ()
	{
		if(Last_string_item_combine == "nails")
		{
			// Only the nails get the combine animation. Hammer items run
			// combine_with_items_selected directly, before the base call.
			animate_combine_item = true;
		}else
		{
			animate_combine_item = false;
			combine_with_items_selected();
		}
		base.use_item_action ();
	}
	
	public override void combine_with_items_selected ()
	{
		if (Last_string_item_combine == "nails")
		{
			root.add_event(event_nails_ready);
			set_nails();
			end_use_item_dialog = diag_nails;
		}if(Last_string_item_combine == "hammer_and_nails" || Last_string_item_combine == "hammer")
		{
			root.add_event(event_bridge_fixed);
			end_use_item_dialog = diag_hammer;
			root.current_cutscene_director = this;
		}
	}
	
	public void continue_script()
	{
		movie_step = 2;
		if(movie_step == 1)
		{
			create_player_monologe(diag_complete,null);
		}
		
		if (movie_step == 2)
		{
			// Hands diag_complete to root.buffered_start_dialog and sets the spawn step before the
			// scene change.
			root.buffered_start_dialog = diag_complete;
			root.set_screen_fade();
			root.player_spawn = "step_position_repair_bridge";
			current_user.clean_character_actions();
			Invoke ("animate_use", 0.1f);
			root.change_scene ("lavafall", true, true);
		}
	}
}
