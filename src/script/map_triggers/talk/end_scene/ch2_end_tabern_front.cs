/*
 * Runs a twelve-step exit cutscene, only when the ch2_end_movie event is set. Awake loads three
 * prefabs from the tabfront_romprefab folder and gives them this scene's pathfinder grid and
 * footstep sounds; Start then blocks input, registers as cutscene director and runs step 0.
 * continue_script runs the case for step and increments it; cases 2, 4, 6 and 8 to 10 schedule the
 * next one with set_timer, while the others start a walk or monologue and do not.
 */
using UnityEngine;

public class ch2_end_tabern_front : MonoBehaviour, Idirectable {

	const string res_folder="tabfront_romprefab/";
	public GameObject[]resizers;
	public GameObject step_exit_rom;
	public GameObject step_exit_cid;
	public GameObject were_go;
	int step=0;

	public GameObject step1;
	public GameObject step2;
	public GameObject step3;
	Game_Character ch_mang;
	Game_Character ch_foxy;
	Game_Character ch_wal;

	private bool movie_rdy;

	public NodeGrid pathfinder;
	public AudioClip sfx_step1;
	public AudioClip sfx_step2;

	public AudioClip sfx_f1;
	public AudioClip sfx_f2;
	public AudioClip sfx_f3;

	void Awake () {
		movie_rdy= root.get_event("ch2_end_movie");
		// Without the event, Awake leaves the character fields null and Start returns at once
		// without running step 0.
		if (!movie_rdy) {
			return;
		}
		GameObject _nwf = Resources.Load<GameObject> (res_folder+"foxy_tabfront");
		ch_foxy = Instantiate (_nwf).GetComponent<Game_Character> ();

		_nwf = Resources.Load<GameObject> (res_folder+"wal_tabfront");
		ch_wal = Instantiate (_nwf).GetComponent<Game_Character> ();

		_nwf = Resources.Load<GameObject> (res_folder+"mang_tabfront");
		ch_mang= Instantiate (_nwf).GetComponent<Game_Character> ();

		ch_wal.PathFinder = pathfinder;
		ch_foxy.PathFinder = pathfinder;
		ch_mang.PathFinder = pathfinder;

		ch_foxy.sfx_step1=sfx_step1;
		ch_foxy.sfx_step2=sfx_step2;
		ch_wal.sfx_step1=sfx_step1;
		ch_wal.sfx_step2=sfx_step2;
		ch_mang.sfx_step1=sfx_step1;
		ch_mang.sfx_step2=sfx_step2;
	}
	void Start () {
		if (!movie_rdy) {
			return;
		}
		root.Input_blocked = true;
		root.current_cutscene_director = this;
		//start moving
		continue_script ();
	}

	void set_timer(float _t){
		Invoke ("continue_script",_t);
	}
	public void continue_script(){
		switch (step) {
		case 0:
			root.player_script.set_as_director_target ();
			root.player_script.walk_to (step1,false);//stop
			break;
		case 1:
			root.player_script.copy_direction (step1);
			root.create_player_monologe(new string[]{
				"rom_were_1"
				,"rom_were_2"
			});
			break;
		case 2:
			root.main_camera_script.create_tremor ();
			music_manager.play_sound (sfx_f3);
			set_timer(.5f);
			break;
		case 3:
			root.player_script.set_as_director_target ();
			root.player_script.walk_to (step2,false);
			break;
		case 4:
			root.main_camera_script.create_tremor ();
			music_manager.play_sound (sfx_f1);
			set_timer (.5f);
			break;
		case 5:
			root.player_script.copy_direction (step2);
			root.create_player_monologe(new string[]{
				"rom_were_3"
				,"rom_were_4"
			});
			break;
		case 6:
			music_manager.play_sound (sfx_f2);
			root.main_camera_script.create_tremor ();
			set_timer (.5f);
			break;
		case 7:
			root.create_player_monologe(new string[]{
				"rom_were_6"
				,"rom_were_7"
			});
			break;
		case 8:
			//kill car
			were_go.SetActive(false);
			// The timer is set before the walk, so step 9 follows 0.8 s later however long the
			// walk to step3 takes.
			set_timer(.8f);
			root.player_script.walk_to (step3,false);
			break;
		case 9:
			//romeros move away
			ch_foxy.walk_to (step_exit_rom,false);
			ch_mang.walk_to (step_exit_rom,false);
			ch_wal.walk_to (step_exit_rom,false);
			// The three exits start together, and step 10 follows 3 s later.
			set_timer(3f);
			break;
		
		case 10:
			set_timer(.5f);
			// The scene change comes 0.5 s after the player starts toward step_exit_cid.
			root.player_script.walk_to (step_exit_cid,false);
			break;
		case 11:
			root.set_screen_fade();
			root.player_spawn="step_position_romeros";
			root.change_scene("cid_castle_front",true,true);
			break;
		}
		step+=1;
	}		
}
