/*
 * Continues the Vigo sequence in the hall after "act2". Step 1 re-enables music changes, shows the
 * actors, turns Vigo, closes the camera on him and plays a line. Step 2 triggers Vigo's grab and,
 * half a second later, the lever, which advances the script itself. Step 3 plays another line.
 * Step 4 records "city_fire_enabled", queues five dialog lines for the next scene, and fades into
 * the part-3 title scene.
 */
using UnityEngine;

public class cutscene_vigo_hall : cutscene_director
{	
	public GameObject[] movie_actors_enabler;
	public Animator vigo_anim;
	public Animator leaver_anim;
	public Game_Character vigo_char;
	
	public cutscene_vigo_hall ()
	{

	}
	
	public override void Start ()
	{
		if (root.get_event("act2"))
		{
			base.Start ();
		}
	}
	
	private void enable_all_actors ()
	{
		
		foreach (GameObject actor in movie_actors_enabler)
		{
			actor.SetActive(true);
		}
	}
	
	public override void check_script (int _step = 1)
	{
		switch (_step)
		{	
			case 1:
				// Clears the flag set by cutscene_vigo_door before it loaded this scene.
				root.prevent_music_change = false;
				enable_all_actors ();
				vigo_char.copy_direction(step1);
				root.main_camera_script.set_target(cam_closeup, true);
				list_talk.Add(new Talk_item("cid_vigo_front_d2_2", "talk", true, 5f));
				set_conversation(list_talk, true);
				list_talk.Clear();
				break;
			
			case 2:
				vigo_anim.SetTrigger("grab");
				// leaver calls continue_script itself, so step 2 moves on without waiting for a
				// talk or a timer.
				Invoke ("leaver",0.5f);
				break;
			
			case 3:
				list_talk.Add(new Talk_item("cid_vigo_front_d2_3", "talk", true, 5f));
				set_conversation(list_talk, true);
				list_talk.Clear();
				break;
			
			case 4:
				root.add_event("city_fire_enabled");
				// These five lines are stored on root and queued for the scene loaded just below.
				root.buffered_start_dialog = new string[5] {
					"cid_trap_intro_1",
					"cid_trap_intro_2",
					"cid_trap_intro_3",
					"cid_trap_intro_4",
					"cid_trap_intro_5"
				};
				root.set_screen_fade(1.5f, 0.2f, 0.2f);
				root.change_scene("part3_title", true, true);
				break;
		} 
		
		step_indx ++;
	}
	
	public override void end_cutscene()
	{
		root.current_cutscene_director = null;
	}
	
	void leaver ()
	{
		leaver_anim.SetTrigger("go");
		
		// Advances the script to step 3 right after the lever animation starts.
		continue_script ();
	}
}
