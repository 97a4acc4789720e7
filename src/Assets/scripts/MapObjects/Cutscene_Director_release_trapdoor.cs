/*
 * Runs a short trapdoor sequence, but only once the "trapdoor_fixed" event exists. The player
 * turns toward step1, speaks a line, and then this director speaks two lines. Timed to the end of
 * the current talk, the player turns toward step2 and the lever is pulled. go_door clears the
 * active director and sends the player to the exit door. Every check_script call advances
 * step_indx.
 */
using UnityEngine;

public class Cutscene_Director_release_trapdoor : cutscene_director
{
	public Interactable_object exit_door;
	
	public Interactable_trapdoor_lever lever;
			
	private Game_Character player;
	
	public Cutscene_Director_release_trapdoor ()
	{
			
	}

	public override void Start ()
	{
		// Without the event, both base.Start and the player assignment are skipped, so player
		// stays unset.
		if (root.get_event("trapdoor_fixed"))
		{
			player = root.player_script;
			EVENT_NAME = "cid_trapdoor_ready";
			
			base.Start();
		}
	}
	
	public override void check_script (int _step)
	{
		switch (_step)
		{
			
			case 1:
				player.copy_direction(step1);
				continue_script();
				break;
			
			case 2:
				list_talk.Clear();
				list_talk.Add (
					newTalk (root.player_script, "movie_trapdoor_dan_castle_1", string.Empty, false)
				);
				
				
				set_conversation(list_talk, true);
			
				break;
			
			case 3:
				list_talk.Clear();
				list_talk.Add (
					newTalk (this, "movie_trapdoor_dan_castle_2", string.Empty, false)
				);
				list_talk.Add (
					newTalk (this, "movie_trapdoor_dan_castle_3", string.Empty, false)
				);
				
				set_conversation(list_talk, true);
				
				// After one second, get_dialog_timer reads the current talk time and schedules the
				// lever half a second before that talk ends. For example, a 4 s talk pulls the
				// lever 3.5 s after get_dialog_timer runs.
				Invoke("get_dialog_timer",1f);
				break;
			
			case 4:
				break;
				
		} 
		
		// The step advances after every case, including step 4 and any unmatched step.
		step_indx ++;
	}
	
	public void get_dialog_timer ()
	{
		Invoke ("activate_lever",  root.text_manager.get_current_talk_time() - 0.5f);
	}
	
	public void go_door ()
	{
		root.current_cutscene_director = null;
		player.select_interactable_object(exit_door);
	}
	
	private void activate_lever ()
	{
		player.copy_direction(step2);
		lever.use_it_for_real();
	}
}
