/*
 * Runs a seven-step cutscene with a step counter; continue_script handles steps 0 to 6 and
 * increments the counter on each call. Start gives the player, f, m and w the same pathfinder
 * grid, blocks input and registers this object as cutscene director. Steps 2 to 5 advance
 * themselves with set_timer, while steps 0 and 1 start a walk or monologue and leave the next call
 * to outside code.
 */
using UnityEngine;

public class ch2_end_hall : MonoBehaviour , Idirectable{
	public GameObject step_exit;
	public GameObject step1;
	public Game_Character f;
	public Game_Character m;
	public Game_Character w;


	public GameObject step_midwalk;
	public camera_position cam_prop;
	int step=0;

	public NodeGrid pathfinder;
	public AudioClip sfx_trap;
	// Use this for initialization
	void Start () {
		root.Input_blocked = true;
		root.current_cutscene_director = this;
		//assign pathfidner romeros
		root.player_script.PathFinder=pathfinder;
		f.PathFinder=pathfinder;
		w.PathFinder=pathfinder;
		m.PathFinder=pathfinder;
		f.look_left ();
		continue_script ();
	}

	void set_timer(float _t){
		Invoke ("continue_script",_t);
	}
	public void continue_script(){
		switch (step) {
		case 0:

			root.player_script.set_as_director_target ();
			root.player_script.walk_to (step1,false);
			Invoke ("delay_setcam",.1f);//this make a weird weird zoom

			break;
		case 1:
			root.player_script.copy_direction (step1);
			root.create_player_monologe(new string[]{
				"rom_front_castle_1"
				,"rom_front_castle_2"
				,"rom_front_castle_3"
				,"rom_front_castle_6"
			});
			
			break;
		case 2:
			// romeros_exit starts the three walks at 0.5, 1 and 2.2 s; step 3 follows at 6 s, 3.8
			// s after the last walk starts.
			romeros_exit ();
			set_timer(6);
			break;
		case 3:
			root.player_script.walk_to(step_midwalk,false);
			set_timer(1);
			break;
		case 4:
			// Tremor and trap sound come one second after the player starts toward step_midwalk.
			root.main_camera_script.create_tremor ();
			music_manager.play_sound (sfx_trap);
			set_timer(1);
			break;
		case 5:
			root.player_script.walk_to(step_exit,false);
			set_timer(1);

			break;
		case 6:
			root.prevent_music_change=false;//auto play is ok 
			//change scene
			root.set_screen_fade();
			//this works both room front and hall
			root.player_spawn = "step_position_romeros";
			root.change_scene("cid_bedroom_vigo",true,true);
			break;
		}
		step+=1;
	}

	void delay_setcam(){
		root.main_camera_script.set_target (cam_prop, false);
	}
	//========== pc motifs
	void romeros_exit(){
		Invoke ("fexit",.5f);
		Invoke ("mexit",1f);
		Invoke ("wexit",2.2f);
	}
	void mexit(){
		m.walk_to (step_exit, false);
	}
	void fexit(){
		f.walk_to (step_exit, false);
	}
	void wexit(){
		w.walk_to (step_exit, false);
	}
}
