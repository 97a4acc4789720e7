/*
 * Reuses the director step loop for an ending, and Start plays it every time without the base
 * event check. The steps pan the camera and wait 2 s, then start a monologue. When continue_script
 * resumes the script, the camera pulls out for 1 s and the next scene loads.
 */
using UnityEngine;


public class ending_tabern_cutscene : cutscene_director {
	
	public Game_Character mang;
	public Game_Character foxy;
	
	public camera_position cam_pan;
	public camera_position cam_out;
	
	
	
	string[] lines = new string[]
		{
		"tabern_ending_1",
		"tabern_ending_2",
		"tabern_ending_2_1",
		"tabern_ending_3",
		"tabern_ending_4",
		"tabern_ending_5",
		"tabern_ending_6",
		"tabern_ending_7",
		"tabern_ending_8",
		"tabern_ending_9"
		
	};
	
	
	
	
	public override void Start()
	{
		mang.look_left();
		foxy.body.SetBool("gun",false);
		
		play_cutscene();
		
	}
	public override void check_script(int _step = 1)
	{
		switch(_step)
		{
		
		case 1:
			
			root.main_camera_script.set_target(cam_pan,false);
			set_timer(2);
			
			break;
		
			
		case 2:
			
			// No timer is set, so step 3 waits for continue_script.
			root.create_player_monologe(lines);
			
			break;
			
		case 3:
			
			root.main_camera_script.set_target(cam_out,false);
			set_timer(1);
			
			break;
		case 4:
			
			root.set_screen_fade();
			root.change_scene("basement_ending",true,true);
			break;

		}
		step_indx ++;
	}
}
