/*
 * Runs a four-step scripted scene through the base director's check_script, and only when the act2
 * event is set. Step 1 swaps actor visibility and frames the camera while the player walks in,
 * step 2 walks domingo_char and queues every entry of lines as a talk item, step 3 walks both to
 * step3 with a timer, and step 4 sets the spawn point and changes scene.
 */
using UnityEngine;

public class cutscene_domingo_tabern_front : cutscene_director {
	
	//teleport block must be setted from the level
	public GameObject step_domingo;
	public GameObject[] movie_actors_enabler;
	public GameObject[] movie_actors_disabler;
	public Game_Character domingo_char;
	//params
	public string[]lines;
	public string new_destination;
	public string spawn_name;

	public override void Start () {
		if (root.get_event ("act2")) {
			base.Start ();
		}
	}

	void enable_all_actors(){
		foreach (GameObject obj in movie_actors_enabler) {
			obj.SetActive(true);
		}
	}

	void disable_actors(){
		// A null or empty disabler array leaves all actors as they are.
		if (movie_actors_disabler == null) {
			return;
		}
		if (movie_actors_disabler.Length == 0) {
			return;
		} 
		foreach (GameObject obj in movie_actors_disabler) {
			obj.SetActive(false);
		}
	}

	public override void check_script (int _step=1){
		switch (_step) {
		case 1:
			enable_all_actors ();
			disable_actors ();
			root.main_camera_script.set_target (cam_closeup,false);
			root.main_camera_script.instant_zoom ();
			root.main_camera_script.instant_movement ();

			root.player_script.copy_direction (step1);
			root.player_script.walk_to (step2,false);
			root.player_script.set_as_director_target ();

			break;
		case 2:
			domingo_char.walk_to(step_domingo,false);
			root.player_script.copy_direction (step2);
			for (int i = 0; i < lines.Length; i++) {
				list_talk.Add(new Talk_item(lines[i],"talk",true,5.0f));
			}
			set_conversation (list_talk,true);
			break;
		case 3:
			root.player_script.walk_to (step3,false);
			domingo_char.walk_to (step3,false);
			set_timer (2f);
			break;
		case 4:
			root.player_spawn = spawn_name;
			root.change_scene (new_destination,true,true);
			break;
		}
		// step_indx advances after the switch on every call.
		step_indx = step_indx + 1;
	}


}
