/*
 * Drives the mutagen drum and the lab cutscene it starts. Opening the lid, either by plain use or
 * by combining ectoplasm, swaps the sprite, starts the gas and hands cutscene control to this
 * object. continue_script then runs one step per call, counted by movie_step. Without the
 * laser-ready and ectoplasm events, the short branch (steps 1 to 9) has the lid closed and sends
 * the player out through door_script's destination. With both events set, step 5 jumps movie_step
 * to 100, so the ending branch (101 to 104) runs and loads the ending scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Int_chickenmutantdrum : Interactable_object, Idirectable 
{
	public Game_Character vigo;
	public GameObject drum_lid;
	public GameObject ceiling_smoke;
	public ParticleSystem particle1;
	public ParticleSystem particle2;
	public SpriteRenderer drums_sprenderer;
	public Int_door_evilcastle door_script;
	public AudioClip sfx_expl;
	public GameObject laser_sound;
	public camera_position laser_cam;
	
	/// <summary>
	/// Holds the sprite read at Start, so close_lid can put the closed look back after open_lid has
	/// swapped it.
	/// </summary>
	private Sprite spr_closed;
	
	private int movie_step;
	private bool endgame;
	
	/// <summary>
	/// The same event name is written by the ectoplasm combine and read by Start, open_lid and
	/// start_movie.
	/// </summary>
	private string event_ectoplasm = "mutagen_with_ectoplasm";
	
	private string continue_invoke_name = "continue_script";
	
	public override void Start()
	{
		spr_closed = drums_sprenderer.sprite;
		combine_id = "ectoplasm";
		start_gas (false);
		// The drum only becomes usable once the ectoplasm has been added, on this visit or an
		// earlier one.
		can_be_use = root.get_event (event_ectoplasm);
		if(can_be_use)
		{
			look_dialog = new string[]{"chiken_mutagen_drum_exam_mix"}; 
		}
	}
	
	public override void complete_use_action ()
	{
		open_lid ();
		base.complete_use_action ();
	}
	
	private void start_gas(bool b_ = true)
	{
		// Emission modules are struct handles, so they are copied into locals before enabled is
		// set on them.
		ParticleSystem.EmissionModule emod = particle1.emission;
		ParticleSystem.EmissionModule emod2 = particle2.emission;
		emod2.enabled = b_;
		emod.enabled = b_;
		if(b_)
		{
			// The ceiling smoke appears 3 seconds after the gas starts, not at the same moment.
			Invoke ("start_ceiling", 3);
		}
	}
	private void start_ceiling(){
		ceiling_smoke.SetActive(true);
	}
	
	private void start_movie()
	{
		root.Input_blocked = true;
		root.current_cutscene_director = this;
		// Both events must be set for the ending branch; otherwise the cutscene takes the
		// close-lid branch.
		if(root.get_event("evilcastle_laser_ready") && root.get_event(event_ectoplasm))
		{
			print ("endgame movie");
			endgame = true;
		}else
		{
			print ("close lid movie");
		}
	}
	
	private void open_lid()
	{
		drums_sprenderer.sprite = sp_replace_grab;
		can_be_use = false;
		if(root.get_event(event_ectoplasm))
		{
			start_gas(true);
		}
		grab_sound ();
		start_movie ();
	}
	
	public void close_lid()
	{
		drum_lid.SetActive(false);
		drums_sprenderer.sprite = spr_closed;
		start_gas(false);
		grab_sound ();
	}
	
	public override void combine_with_items_selected ()
	{
		root.add_event(event_ectoplasm);
		open_lid();
	}
	
	public void continue_script()
	{
		movie_step++;
		// movie_step is raised before the switch, so the first call runs case 1. Steps that start
		// a walk or a monologue don't schedule the next step; steps that use Invoke do.
		switch(movie_step)
		{
		case 1:
			root.player_script.body.runtimeAnimatorController = root.load_animator("cid_animators/cid_controller_run");
			root.player_script.Movement_speed = constNames.RUN_SPEED;
			root.main_camera_script.camera_target = null;
			current_user.PathFinder = vigo.PathFinder;
			current_user.clean_character_actions();
			vigo.set_as_director_target();
			// Places vigo at the path node nearest a point camera_width + 2 units right of the
			// camera, so he enters from just off screen.
			vigo.transform.position = vigo.PathFinder.find_closest_node(root.main_camera_script.transform.position+new Vector3(resolution_manager.camera_width+2, 0)).Position;
			vigo.walk_to (current_user.transform.position+new Vector3(3,0), false);
			break;
		case 2:
			current_user.look_at (vigo.gameObject);
			create_player_monologe (new string[]{"vigo_enter_lab_1","vigo_enter_lab_2"},null);
			break;
		case 3:
			current_user.walk_to (current_user.transform.position+new Vector3(-30,0), false);
			Invoke (continue_invoke_name, 1);
			break;
		case 4:
			vigo.set_as_director_target();
			vigo.walk_to(walk_pointer,false);
			break;
		case 5:
			if(endgame)
			{
				create_player_monologe (new string[]{"vigo_enter_lab_yes_1"},null);
				// With movie_step at 100, the next call raises it to 101 and skips the close-lid
				// steps 6 to 9.
				movie_step = 100;
			}else
			{
				create_player_monologe (new string[]{"vigo_enter_lab_no_1"},null);
			}
			break;
		case 6:
			vigo.body.SetTrigger ("grab");
			Invoke (continue_invoke_name, 0.5f);
			break;
		case 7:
			close_lid();
			Invoke (continue_invoke_name, 0.5f);
			break;
		case 8:
			create_player_monologe (new string[]{"vigo_enter_lab_no_2","vigo_enter_lab_no_3","vigo_enter_lab_no_4"},null);
			break;
		case 9:
			// Leaves through door_script's destination and spawn step, as if the player had used
			// that door.
			root.player_spawn = door_script.door_start_step_name;
			root.change_scene (door_script.door_destination, true, true);
			break;
		case 101:
			vigo.look_right();
			Invoke (continue_invoke_name, 0.5f);
			break;
		case 102:
			create_player_monologe (new string[]{"vigo_enter_lab_yes_2"},null);
			break;
		case 103:
			root.main_camera_script.set_target(laser_cam, false);
			Invoke (continue_invoke_name, 1f);
			break;
		case 104:
			music_manager.stop_music();
			music_manager.play_sound(sfx_expl);
			laser_sound.GetComponent<AudioSource>().Stop();
			//ending
			root.screen_fader.change_color(Color.white);
			root.set_screen_fade(8, 0.6f,1);
			root.change_scene("vitro_ending",true, true);
			break;
		}
	}
}
