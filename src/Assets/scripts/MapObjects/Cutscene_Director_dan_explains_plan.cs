using UnityEngine;

public class Cutscene_Director_dan_explains_plan : cutscene_director
{
	public GameObject[] extra_steps;
			
	public talkable_actor_default_bh dan_trapped;
	
	public Interactable_object candle_button;
	private float timer_cid_use_candle = 0.5f;
	private float timer_anvil_sound = 0.3f;
		
	public AudioClip fx_anvil;
	public Animator leaver_anim;
	public GameObject prefab_continue;
	
	public Cutscene_Director_dan_explains_plan ()
	{
			
	}

	public override void Start ()
	{
		// Dan is put to sleep only after the plan has been explained, so a revisit shows him
		// asleep.
		if (root.get_event("dan_explains_plan"))
		{
			dan_trapped.animate("sleep");
		}
		
		// The cutscene starts only while dan_trapped is set. Otherwise Dan is hidden and
		// base.Start() never runs.
		if (root.get_event("dan_trapped"))
		{
			dan_trapped.gameObject.SetActive(true);
			base.Start ();
		}
		else
		{
			dan_trapped.gameObject.SetActive(false);
		}
	}

	public override void check_script (int _step)
	{
		// Steps come in pairs: an odd step walks the player to a marker, and the next even step
		// faces that marker and starts a talk. Steps 9 to 15 read extra_steps[0..2], so the array
		// needs at least three entries.
		switch (_step)
		{
			case 1:
				// act1 is recorded as soon as the cutscene begins, before any talk has been seen.
				root.add_event("act1");
				root.player_script.set_as_director_target();
				root.player_script.walk_to(step1, false);
				break;
			
			case 2:
				root.player_script.copy_direction(step1);
				
				list_talk.Clear();
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_1", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_2", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_3", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_4", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_5", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_6", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_7", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_8", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_9", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_10", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_11", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_12", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_13", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_14", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_15", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_16", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_17", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_18", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_19", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_20", "talk", true)
				);
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_21", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_22", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_23", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_24", "talk", true)
				);
				
				
				set_conversation(list_talk, true);
			
				break;

			case 3:
				list_talk.Clear();
				
				list_talk.Add (
					newTalk (dan_trapped, "movie_dan_trapped_in_sotano_25", "talk", false)
				);
				
				set_conversation(list_talk, true);
				
				// Keeps Dan from being stopped while the candle sequence below plays over his last
				// line.
				dan_trapped.Prevent_stop = true;
				
				Invoke("animate_candle", 1f);
				
				break;
			
			case 4:
				set_timer (1f);
				break;
			
			case 5:
				root.player_script.set_as_director_target();
				root.player_script.walk_to(step2, false);
				break;
			
			case 6:
				root.player_script.copy_direction(step2);
				
				list_talk.Clear();
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_26", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_27", "talk", true)
				);
				
				set_conversation(list_talk, true);
				
				break;
				
			case 7:
				
				root.player_script.set_as_director_target();
				root.player_script.walk_to(step3, false);
				
				break;
			
			case 8:
				root.player_script.copy_direction(step3);
				
				list_talk.Clear();
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_28", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_29", "talk", true)
				);
				
				set_conversation(list_talk, true);
				
				break;
				
			case 9:
				root.player_script.set_as_director_target();
				// Steps 9 to 15 index extra_steps directly, so a shorter array throws here.
				root.player_script.walk_to(extra_steps[0], false);
				break;
			
			case 10:
				root.player_script.copy_direction(extra_steps[0]);
				
				list_talk.Clear();
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_30", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_31", "talk", true)
				);
				
				set_conversation(list_talk, true);
				break;
				
			case 11:
				root.player_script.set_as_director_target();
				root.player_script.walk_to(extra_steps[1], false);
				break;
			
			case 12:
				root.player_script.copy_direction(extra_steps[1]);
				
				list_talk.Clear();
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_32", "talk", true)
				);
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_33", "talk", true)
				);
				
				set_conversation(list_talk, true);
				break;
				
			case 13:
				root.player_script.set_as_director_target();
				root.player_script.walk_to(extra_steps[2], false);
				break;
			
			// This line is spoken before the player turns to extra_steps[2]. The turn happens in
			// step 15.
			case 14:
				list_talk.Clear();
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_34", "talk", true)
				);
				
				set_conversation(list_talk, true);
				break;
				
			case 15:
				root.player_script.copy_direction(extra_steps[2]);
				
				list_talk.Clear();
				list_talk.Add (
					newTalk (root.player_script, "movie_dan_trapped_in_sotano_35", "talk", true)
				);
				
				set_conversation(list_talk, true);
				break;
			
			case 16:
				// The demo build stops here and shows the continue prefab, placed 0.5 units in
				// front of the camera as its child. The full build fades out and loads the castle
				// front instead.
				if (root.demo_version)
				{
					end_cutscene();
					
					GameObject gm = GameObject.Instantiate(prefab_continue) as GameObject;
					gm.transform.parent = Camera.main.transform;
					gm.transform.localPosition = new Vector3(0,0,0.5f);
					root.current_cutscene_director = null;
				}
				else
				{
					root.set_screen_fade(1f, 0.3f, 0.3f);
					root.player_spawn = "step_position_cid_castle_hall_basement";
					root.change_scene("cid_castle_front", true, true);
				}
				
				break;
		} 
		
		// The index advances after every call, including step numbers that match no case.
		step_indx ++;
	}
	
	/// <summary>
	/// Each action is timed back from the end of the current line, with T as its length, counted
	/// from one second after step 3. The grab comes at T-1.0, the lever and Dan's hit at T-0.5, and
	/// the anvil at T-0.3. With T = 4 that gives 3.0, 3.5 and 3.7.
	/// </summary>
	private void animate_candle ()
	{
		Invoke("use_candle",root.text_manager.get_current_talk_time() - (0.5f+timer_cid_use_candle) );
		Invoke("dan_gets_hit", root.text_manager.get_current_talk_time() - timer_cid_use_candle);
		Invoke("play_anvil_sound", root.text_manager.get_current_talk_time() - timer_anvil_sound);
	}
	
	private void use_candle ()
	{
		root.player_script.ai_action("grab", candle_button);
	}
	
	private void dan_gets_hit ()
	{
		leaver_anim.SetTrigger("go");
		
		dan_trapped.animate("special");
	}
	
	private void play_anvil_sound ()
	{
		music_manager.play_sound(fx_anvil, transform.position);
	}
}
