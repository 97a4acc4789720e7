/*
 * Plays a nine-step cutscene: a monologue, three camera tremors spaced by timers, a second
 * monologue, then the player walks to step_exit and the scene changes to cid_castle_front. Steps 0
 * and 6 do not schedule the next step; every other step up to 7 uses set_timer.
 */
using UnityEngine;

public class ch2_end_square : MonoBehaviour, Idirectable {
	public GameObject step_exit;
	int step=0;
	void Start () {
		root.Input_blocked = true;
		root.current_cutscene_director = this;
		continue_script ();
	}
	void set_timer(float _t){
		Invoke ("continue_script",_t);
	}
	public void continue_script(){
		switch (step) {
		case 0:
			root.create_player_monologe(new string[]{
				"rom_square_1"
				,"rom_square_2"
				,"rom_square_3"
				,"rom_square_4"
				,"rom_square_5"
			});
			break;
		case 1:
			set_timer (.5f);
			break;
		case 2:
			root.main_camera_script.create_tremor ();
			set_timer (1);
			break;
		case 3:
			root.main_camera_script.create_tremor ();
			set_timer(.6f);
			break;
		case 4:
			root.main_camera_script.create_tremor ();
			set_timer(.8f);
			break;
		case 5:
			set_timer (.5f);
			break;
		case 6:
			root.create_player_monologe(new string[]{
				"rom_square_6"
				,"rom_square_7"	
			});
			break;
		case 7:
			// Camera movement is switched off before the exit walk, and the scene change comes 1.5
			// s later.
			root.main_camera_script.can_move=false;
			root.player_script.walk_to(step_exit,false);
			set_timer(1.5f);
			break;
		case 8:
			root.set_screen_fade();
			root.player_spawn="step_position_romeros";
			root.change_scene("cid_castle_front",true,true);
			break;
		}
		step+=1;
	}		
}
