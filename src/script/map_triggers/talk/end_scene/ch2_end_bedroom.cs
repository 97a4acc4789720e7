/*
 * Scripts a long cutscene as a step counter: continue_script runs the case for step_movie and then
 * increments it. Cases that call set_timer continue themselves after a delay through Invoke; the
 * remaining cases start walks, monologues or animations and do not call it, so their next call has
 * to come from outside this class, such as through the Idirectable director Start registers. Start
 * gives each cloud its own material, blocks input, registers this object and runs step 0. Step 33
 * fades and loads the next scene.
 */
using UnityEngine;

public class ch2_end_bedroom : MonoBehaviour, Idirectable {

	public GameObject[]step;
	private int step_movie=0;

	public Material cloud_mat;
	public SpriteRenderer[] clouds;
	/// <summary>
	/// Nine per-cloud speeds; Start divides each by 200, so 20 becomes 0.1 and -5 becomes -0.025,
	/// and clouds may hold at most nine renderers because index i reads this array.
	/// </summary>
	private readonly int[] cloud_speeds =  {20,10,5,2,1,-2,-5,-10,-20};
		
	public Animator portal_romeros_anim;
	public Animator portal_vigo;
	public Animator thunder_anim;
	public Animator portal_sound_source_anim;//rom animation

	public camera_position cam1;
	public camera_position cam_window;
	public camera_position cam_door;
	public GameObject dan;
	public GameObject credits;
	private AudioClip music_credits;
	private AudioClip music_vigo;
	public AudioClip sfx_rom_portal_closes;
	public AudioClip sfx_vigo_portal_open;




	// Use this for initialization
	void Start () {
		// Loaded here so step 31 can play it without a load at that moment.
		music_credits = Resources.Load<AudioClip> ("music_intro");
		for (int i=0; i<clouds.Length; i++) {
			// Each cloud gets its own copy of cloud_mat, so setting _speed on one does not change
			// the others.
			clouds [i].material =new Material (cloud_mat);
			clouds [i].material.SetFloat ("_speed", cloud_speeds[i]/200f);
		}
		root.Input_blocked = true;
		root.current_cutscene_director = this;
		continue_script ();
	}

	void set_timer(float _t){
		Invoke ("continue_script",_t);
	}

	public void continue_script(){
		switch (step_movie) {
		case 0:
			root.player_script.set_as_director_target ();
			root.player_script.walk_to (step [1],false);
			break;
		case 1:
			root.player_script.copy_direction (step [1]);
			root.create_player_monologe(new string[]{"cid_bed_vigo_1"});
			break;
		case 2:
			root.player_script.copy_direction (step [2]);
			root.create_player_monologe(new string[]{"cid_bed_vigo_2"});
			break;
		case 3:
			// Pure delay steps such as 3, 7, 10, 25 and 27 only schedule the next case after 0.5
			// s.
			set_timer (0.5f);
			break;
		case 4:
			root.player_script.copy_direction (step [1]);
			root.create_player_monologe(new string[]{ 
				"cid_bed_vigo_3","cid_bed_vigo_4","cid_bed_vigo_5","cid_bed_vigo_6"});

			break;
		
		case 5:
			// The portal and its sound-source animator are triggered together with the closing
			// sound; this case schedules nothing itself.
			portal_romeros_anim.SetTrigger("go");
			portal_sound_source_anim.SetTrigger("go");
			music_manager.play_sound (sfx_rom_portal_closes);
			break;
		case 6:
			root.create_player_monologe(new string[]{"cid_bed_vigo_8"});
			break;
	
		case 7:
			set_timer (0.5f);

			break;
		case 8:
			root.create_player_monologe(new string[]{
				"cid_bed_vigo_9"
				,"cid_bed_vigo_10"
				,"cid_bed_vigo_11"
				,"cid_bed_vigo_12"
				,"cid_bed_vigo_13"
				,"cid_bed_vigo_14"
				,"cid_bed_vigo_15"});
			
			break;
		case 9:
			portal_vigo.SetTrigger("go");
			music_manager.play_sound (sfx_vigo_portal_open);
			break;
		case 10:
			set_timer (0.5f);
			break;

		case 11:
			root.player_script.set_as_director_target ();
			root.player_script.walk_to (step [3],false);
			break;
		case 12:
			root.player_script.copy_direction (step [3]);
			set_timer (0.5f);
			break;
		case 13:
			root.create_player_monologe(new string[]{"cid_bed_vigo_16"});
			break;
		case 14:
			root.player_script.copy_direction (step [4]);
			set_timer (0.5f);
			break;
		case 15:
			root.create_player_monologe (new string[]{"cid_bed_vigo_17"});
			break;
		
		case 16:
			// From here the camera frames cam_window until step 28 switches it to cam_door.
			root.main_camera_script.set_target (cam_window,false);
			root.player_script.set_as_director_target ();
			root.player_script.walk_to (step [5],false);
			break;
		case 17:
			root.player_script.copy_direction (step [5]);
			set_timer (0.5f);
			break;
		case 18:
			root.create_player_monologe(new string[]{"cid_bed_vigo_18"});
			break;

		case 19:
			root.player_script.set_as_director_target ();
			root.player_script.walk_to (step [6],false);
			break;
		
		case 20:
			root.player_script.copy_direction (step [6]);
			set_timer (0.5f);
			break;
		case 21:
			root.create_player_monologe(new string[]{
				"cid_bed_vigo_19"
				,"cid_bed_vigo_20"
				,"cid_bed_vigo_21"
			});
				break;
		case 22:
			root.player_script.set_as_director_target ();
			root.player_script.walk_to (step [5],false);
			break;
		case 23:
			root.player_script.copy_direction (step [5]);
			set_timer (0.5f);
			break;
		case 24:
			root.create_player_monologe(new string[]{
				"cid_bed_vigo_22"
				,"cid_bed_vigo_23"
				,"cid_bed_vigo_24"
			});
			break;

		case 25:
			set_timer(0.5f);
			break;
		case 26:
			root.create_player_monologe(new string[]{
				"cid_bed_vigo_25"
				,"cid_bed_vigo_26"
				,"cid_bed_vigo_27"
			});
			break;
		case 27:
			set_timer(0.5f);
			break;
		case 28:
			dan.SetActive(true);
			root.main_camera_script.set_target (cam_door,false);
			set_timer(0.5f);
			break;
		case 29:
			root.player_script.look_at(dan);
			root.create_player_monologe(new string[]{"cid_bed_vigo_28"});
			break;
		case 30:
			thunder_anim.SetTrigger("go");
			// Step 31 follows 3.5 s after the thunder trigger.
			set_timer(3.5f);
			break;
		case 31:
			root.prevent_music_change=false;//allow change it by loading new scene
			// The track playing now is stored so step 32 can resume it once the credits track is
			// done.
			music_vigo=music_manager.Current_music;
			print (music_vigo.name);
			music_manager.play_music (music_credits, true);
			credits.SetActive (true);
			break;
		case 32:
			music_manager.play_music (music_vigo, true);
			root.player_script.look_at(dan);
			// The player is placed at step[3] directly, not walked there, and faces dan.
			root.player_script.transform.position= step[3].transform.position;
			credits.SetActive (false); 
			root.create_player_monologe(new string[]{
				"cid_bed_vigo_29"
				,"cid_bed_vigo_30"
				,"cid_bed_vigo_31"
			});
			break;

		case 33:
			root.set_screen_fade();
			// Step 33 is the last case; later calls still increment step_movie but match no case.
			root.change_scene("part5_title",true,true);
			break;
		}
		step_movie+=1;
	}
}
