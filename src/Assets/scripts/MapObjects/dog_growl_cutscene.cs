/*
 * Chooses one of three scripts at play time from the state of the dog-house door on the same
 * object. An open door runs steps 1-5: a growl, a walk back to step1, and a warning that changes
 * on repeat tries. A closed door runs steps 10-13: the door opens, the player switches to running
 * and walks out through the exit door. A closed and secured door runs steps 20-21, the crossing
 * lines. times_trycross is kept between plays, which is what varies the warning.
 */
using UnityEngine;

public class dog_growl_cutscene : cutscene_director
{
	public Interactable_object door;
	private Interactable_dog_house_door dogdoor;
	private RuntimeAnimatorController cid_run_controller;
	private const float TIME_RELOAD_DIAG = 2f;

	private const string ANIM_SHOTGUN = "shotgun";
	private int times_trycross;

	public dog_growl_cutscene ()
	{
		
	}

	public override void Start ()
	{
		// Start does not call base.Start; it only caches the door component and the run controller
		// used in step 11.
		dogdoor = GetComponent<Interactable_dog_house_door> ();
		
		cid_run_controller = root.load_animator("cid_animators/cid_controller_run");
	}

	public override void play_cutscene ()
	{
		// Start index is 1 when the door is open, 10 when it is closed, and 20 when it is closed
		// and secured. Secured is checked only when the door is closed.
		step_indx = 1;
		
		
		if (!dogdoor.Open)
		{
			step_indx = 10;
			
			if (dogdoor.Secured)
			{
				step_indx = 20;
			}
		}
		base.play_cutscene ();
	}
	
	public override void check_script (int _step = 1)
	{
		switch (_step)
		{
			case 1:
				root.player_script.copy_direction(step2);
				list_talk.Add(new Talk_item("town_alley_ruffo_grrr", "talk", true, 5f));
				set_conversation(list_talk, true);
				list_talk.Clear();
				break;
			
			case 2:
				root.player_script.set_as_director_target();
				root.player_script.walk_to(step1, false);
				break;
			
			case 3:
				
				root.player_script.copy_direction(step1);
				
				// Progression: on the first try the count goes 0 to 1 with the full warning and
				// reload. On the second it goes 1 to 2 with the alternative line. From the third
				// try on it is set to 3 and uses the alt2 line.
				if (times_trycross == 0)
				{
				list_talk.Add(new Talk_item("town_alley_dog_door_trycross_1", "talk", true, 5f));
				
				list_talk.Add(new Talk_item("town_alley_ruffo_reload", ANIM_SHOTGUN, true, TIME_RELOAD_DIAG));
				list_talk.Add(new Talk_item("town_alley_dog_door_trycross_2", "talk", true, 5f));
				times_trycross ++;
				}
				else if (times_trycross == 1)
				{
					list_talk.Add(new Talk_item("town_alley_ruffo_reload", ANIM_SHOTGUN, true, TIME_RELOAD_DIAG));
					list_talk.Add(new Talk_item("town_alley_dog_door_trycross_alt_1", "talk", true, 5f));
					times_trycross ++;
				}
				else
				{
					list_talk.Add(new Talk_item("town_alley_ruffo_reload", ANIM_SHOTGUN, true, TIME_RELOAD_DIAG));
					list_talk.Add(new Talk_item("town_alley_dog_door_trycross_alt2_1", "talk", true, 5f));
					times_trycross = 3;
				}
				
				set_conversation(list_talk, true);
				list_talk.Clear();
				break;
			
			case 4:
				// Only from the third try does step 4 add the extra line, so step 5 runs only
				// then. Earlier tries end here.
				if (times_trycross > 2)
				{
					list_talk.Add(new Talk_item("town_alley_dog_door_trycross_alt2_2", "talk", true, 5f));
					set_conversation(list_talk, true);
					list_talk.Clear();
				}
				else
				{
					end_cutscene();
				}
				break;

			case 5:
				end_cutscene ();
				break;
			
			case 10:
				dogdoor.open_door ();
				// A half-second timer paces the step after the door opens.
				set_timer(0.5f);
				break;
			
			case 11:
				root.player_script.copy_direction(step2);
				set_timer(0.5f);
				// The faster speed and the run controller are swapped in and are not restored
				// anywhere in this script.
				root.player_script.Movement_speed = constNames.RUN_SPEED;
				root.player_script.body.runtimeAnimatorController = cid_run_controller;
				break;
				
			case 12:
				list_talk.Add(new Talk_item("town_alley_dog_door_opens", "none", false, 5f));
				set_conversation(list_talk, true);
				list_talk.Clear();
				// The player walks to the door while the opening line plays, and step 13 then uses
				// the door.
				root.player_script.walk_to(door.walk_position, false);
				
				break;
			
			case 13:
				root.player_script.ai_door(door);
				break;
				
			case 20:
				list_talk.Add(new Talk_item("town_alley_dog_door_cross_1", "talk", true, 5f));
				list_talk.Add(new Talk_item("town_alley_dog_door_cross_2", "talk", false, 0.5f));
				list_talk.Add(new Talk_item("town_alley_dog_door_cross_3", "talk", true, 5f));
				list_talk.Add(new Talk_item("town_alley_dog_door_cross_4", "talk", true, 5f));
				set_conversation(list_talk, true);
				list_talk.Clear();
				break;
			
			case 21:
				end_cutscene();
				break;
		}
		
		step_indx++;
	}
}
