/*
 * Runs the supercomputer, which toggles the laser and reports its state. Until the "scomputerjoke"
 * event exists, the first use runs a scripted movie. Monologue steps alternate with fake grabs,
 * and step 5 calls complete_use_action for the first toggle. Each toggle flips the "laserison"
 * event and calls set_laser. That updates the laser and the end dialog, and with the ruby fitted
 * it sets "evilcastle_laser_ready" and disables the computer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Int_supercomputer : Interactable_object, Idirectable 
{
	public Int_laser laser_script;

	private bool movie;
	
	private int movie_step;
	
	private string event_laser_on = "laserison";
	private string event_start_use_dialog_done = "scomputerjoke";
	
	private string[] first_time_use = new string[]{"s_computer_use_1"};
	private string[] first_time_use2 = new string[]{"s_computer_use_2"};
	private string[] first_time_use3 = new string[]{"s_computer_use_3"};
	private string[] first_time_use4 = new string[]{"s_computer_use_4"};
	
	public override void Start()
	{
		if (root.get_event(event_start_use_dialog_done)) 
		{
			start_use_dialog = null;
		} else 
		{
			movie = true;
		}
		// check_ruby runs before set_laser, so the ruby flag is set when set_laser pushes both
		// flags to the laser animator.
		laser_script.check_ruby();
		set_laser ();
	}
	
	private void set_laser()
	{
		if (root.get_event (event_laser_on)) 
		{
			laser_script.set_laser(true);
			// With the beam on and the ruby fitted, the computer is done: its use is disabled and
			// the laser-ready event is set.
			if(laser_script.ruby)
			{
				end_use_dialog = new string[]{"s_computer_on_ruby"};
				can_be_use = false;
				root.add_event("evilcastle_laser_ready");
			}else if (root.get_event(event_start_use_dialog_done))
			{
				end_use_dialog = new string[]{"s_computer_on"}; 
			}else
			{
				
			}
		} else {
			laser_script.set_laser(false);
			end_use_dialog = new string[]{"s_computer_off"};
		}
	}
	
	public override void use_action ()
	{
		if (movie) 
		{
			root.Input_blocked = true;
			current_user.clean_character_actions();
			root.current_cutscene_director = this;
			continue_script ();
		} else 
		{
			base.use_action ();
		}
	}
	
	public override void complete_use_action ()
	{
		// The event is chosen from the laser's current beam, so each completed use flips it on or
		// off.
		if (!laser_script.laser_beam) 
		{
			root.add_event(event_laser_on);
			
		}else
		{
			root.remove_event(event_laser_on);
		}
		set_laser ();
		root.add_event(event_start_use_dialog_done);
		base.complete_use_action ();
	}
	
	public void continue_script()
	{
		// movie_step is raised after the switch. Monologue steps wait for the next call, while
		// fake_grab schedules one itself after 1 second.
		switch (movie_step) 
		{
		case 0:
			create_player_monologe (first_time_use, null);
			break;
		case 1:
			fake_grab();
			break;
		case 2:
			create_player_monologe (first_time_use2, null);
			break;
		case 3:
			fake_grab();
			break;
		case 4:
			create_player_monologe (first_time_use3, null);
			break;
		case 5:
			// Toggles the laser and sets "scomputerjoke" half a second into the grab, so the movie
			// doesn't replay on later uses.
			Invoke ("complete_use_action", 0.5f);
			fake_grab();
			break;
		case 6:
			// Clearing movie sends later uses through base.use_action.
			movie = false;
			root.current_cutscene_director = null;
			create_player_monologe (first_time_use4, null);
			break;
		}
		movie_step++;
	}
	
	private void fake_grab()
	{
		Invoke ("animate_use", 0.1f);
		Invoke ("animate_end_use", 0.5f);
		Invoke ("grab_sound", 0.5f);
		Invoke ("continue_script", 1f);
	}
}
