/*
 * Runs a timed chase cutscene. After input has stayed unblocked for the full countdown, Update
 * records the first-time event and starts the cutscene at step 0. check_script then runs one step
 * per call and increments step_indx after each. The steps move Cid to a start point, bring Vigo in
 * from just past the right edge of the camera, play one of three dialogue sets, send Cid running
 * to the exit, and change scene through door_details. On the first chase the first dialogue set is
 * used; on later chases the set is chosen at random.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;


public class Cutscene_vigo_chase : cutscene_director{
	private int movie_indx;

	public Game_Character vigo;
	Game_Character cid;

	public GameObject step_cid;
	public GameObject step_vigo;
	public GameObject step_exit;

	public Int_door_evilcastle door_details;


	AudioClip vigo_theme;

	/// <summary>
	/// Seconds before Vigo appears. This only counts down on frames where input is not blocked.
	/// </summary>
	float timer_vigo_appears=20f;

	public float range_x=10f;
private string event_first_time="vigochasefirsttime";

	string[] movie_diag_a = new string[]{
			"vigo_a_1",
			"vigo_a_2"

	};
	
	string[] movie_diag_b = new string[]{
		"vigo_b_3",
		"vigo_b_4",
		"vigo_b_5",
		"vigo_b_6"
	};
	
	string[] movie_diag_c = new string[]{
		"vigo_c_1",
		"vigo_c_2",
		"vigo_c_3",
		"vigo_c_4"
		
	};
	string[] movie_diag_end = new string[]{
	"vigo_c_5"
	};

	public override void Start ()
		{
				cid = root.player_script;
				vigo_theme = Resources.Load<AudioClip> ("music_basement");

				if (!root.get_event (event_first_time)) {
			
						movie_indx = 1;
				} else {
						// Random.Range with int arguments excludes the upper bound, so movie_indx
						// ends up as 1, 2 or 3.
						movie_indx = Random.Range (1, 4);
				}
		}
		
		public override void Update ()
		{
				if (!root.Input_blocked) {
						if (timer_vigo_appears > 0) {
								timer_vigo_appears -= Time.deltaTime;
						} else {
								// The step sequence is reset to 0 before play_cutscene. The event
								// is recorded here so later visits take the random branch in
								// Start.
								step_indx = 0;
								root.add_event(event_first_time);
								play_cutscene ();
						}
			
				} else {
						// While input is blocked, the base director's Update drives the scene.
						base.Update ();
				}
		}

	public override void end_cutscene ()
	{
	
	

		base.end_cutscene ();
	}

	void change_music()
		{

				music_manager.play_music (vigo_theme, true);
		}

		public override void check_script (int _step = 1)
		{

		
				switch (_step) {
				case 0:

					change_music();

					cid.clean_character_actions ();
					cid.cancel_walk ();
					
					// If Cid is right of step_cid, he walks to it. Otherwise he walks to the path
					// node nearest him, raised 4 units.
					if (cid.transform.position.x > step_cid.transform.position.x) {
							cid.set_as_director_target ();
							cid.walk_to (step_cid);;
					} else {
							cid.set_as_director_target ();
							cid.walk_to (cid.PathFinder.find_closest_node (cid.transform.position).Position + new Vector3 (0, 4, 0));
					}
					break;
				case 1:

					cid.body.runtimeAnimatorController = root.load_animator ("cid_animators/cid_controller_run");
					// Cid switches to Vigo's path finder so both characters walk on the same node
					// grid for the rest of the chase.
					cid.PathFinder = vigo.PathFinder;
					// Vigo is placed at the node nearest a point camera_width + 2 units right of
					// the camera, just outside the view. step_vigo is then set 3 units right of
					// Cid.
					vigo.transform.position = vigo.PathFinder.find_closest_node (root.main_camera_script.transform.position + new Vector3 (resolution_manager.camera_width + 2, 0, 0)).Position;
					step_vigo.transform.position = cid.transform.position + new Vector3(3f,0,0);

					
					cid.look_at (vigo.gameObject);

					
					vigo.set_as_director_target ();
					vigo.walk_to (step_vigo);

					break;
				case 2:
					
					cid.look_at (vigo.gameObject);
					vigo.copy_direction (step_vigo);
					vigo.body.SetTrigger ("emote_arm");

					if (movie_indx == 1) {
							root.create_player_monologe (movie_diag_a);
					} else if (movie_indx == 2) {
							root.create_player_monologe (movie_diag_b);
					} else {
							
							root.create_player_monologe (movie_diag_c);
					}

					// Clearing camera_target leaves the camera where it is while Cid runs off.
					root.main_camera_script.camera_target=null;
					break;

				
			
				case 3:
			cid.Movement_speed=constNames.RUN_SPEED;
			cid.walk_to (step_exit);
			set_timer(1.5f);
					break;
				case 4:
			
			// Only the third dialogue set ends with the vigo_c_5 line. The other sets just wait
			// 0.2 seconds before the scene change.
			if (movie_indx == 3) {
				root.create_player_monologe (movie_diag_end);
			} else {
					set_timer(0.2f);
			}
					break;
				case 5:

					// The spawn point must be set before change_scene so the next scene places the
					// player at the door's start step.
					root.player_spawn = door_details.door_start_step_name;
					root.change_scene (door_details.door_destination, true, true);
					break;
				}
				step_indx++;
		}
}
