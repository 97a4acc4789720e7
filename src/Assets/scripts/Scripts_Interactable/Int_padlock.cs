/*
 * Runs the cutscene where the padlock is blown open. Combining the detonator-rubber-juice item
 * blocks input and makes this object the cutscene director. Each continue_script call then
 * advances movie_step by one, through steps 1 to 17. Steps with set_timer or Invoke advance
 * themselves after a delay; monologue and walk steps wait for the next call. The sequence plays
 * the detonation, vigo's entrance, the escape and the throw. It ends by removing the "vhs" item,
 * fading the screen and loading "part7_title".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Int_padlock : Interactable_object, Idirectable
{
	public Game_Character vigo;
	public Game_Character foxy;
	public Game_Character wal;
	public Game_Character mang;
	
	public Sprite spr_door_fall;
	public SpriteRenderer sp_door;
	
	public GameObject bomb_go;
	public GameObject charge_go;
	public Animator door;
	public Animator charge;
	
	public GameObject cid_throws_dummy;
	public NodeGrid pathfinder_cid_escapes;
	
	public GameObject step_cid_walks_detonator;
	public GameObject step_vigo_enters;
	public GameObject step_vigo_walks_cast;
	public GameObject step_romeros_escape;
	public GameObject step_cid_throw_obj;	
	
	/// <summary>
	/// Loaded by name from Resources at Start and played as music at step 4.
	/// </summary>
	private AudioClip vigo_theme;
	
	private int movie_step;
	
	private string[] diag_cant_bomb = new string[]{"potasium_deton_ruber_lock"};
	private string continue_invoke_name = "continue_script";
	
	public override void Start()
	{
	combine_id = "potasium_deton_ruber_juice";
	vigo_theme = Resources.Load<AudioClip>("music_basement");
		base.Start ();
	}
	public override void combine_with_items_selected ()
	{
		root.Input_blocked = true;
		root.current_cutscene_director = this;
		base.combine_with_items_selected ();
		charge_go.SetActive(true);
		grab_sound();
	}
	
	public override void cant_use_item_action ()
	{
		// The three unfinished stages of the explosive get a dedicated "not yet" line instead of
		// the generic refusal.
		if (Last_string_item_combine == "potasium_deton" 
			|| Last_string_item_combine == "potasium_deton_juice" 
			|| Last_string_item_combine == "potasium_deton_ruber") 
		{
			create_player_monologe (diag_cant_bomb, null);
		}else 
		{
			base.cant_use_item_action ();
		}
	}
	
	private void vigo_enters()
	{
		vigo.look_left ();
		vigo.transform.position = step_vigo_enters.transform.position;
	}
	
	private void set_timer(float _t)
	{
		Invoke (continue_invoke_name, _t);
	}
	
	private void deton_anim_leaver()
	{
		charge.SetTrigger ("go");
	}
	
	public void continue_script()
	{
		// Raised before the switch, so the first call runs case 1.
		movie_step++;
		switch(movie_step)
		{
		case 1:
			vigo.body.SetBool ("cake", true);
			root.player_script.walk_to(step_cid_walks_detonator, false);
			root.player_script.clean_character_actions ();
			charge.SetTrigger("go");
			root.player_script.set_as_director_target();
			break;
		case 2:
			root.player_script.copy_direction (step_cid_walks_detonator);
			set_timer (0.1f);
			break;
		case 3:
			create_player_monologe (new string[]{"use_expl_padlock_2","use_expl_padlock_3"}, null);
			break;
		case 4:
			music_manager.play_music(vigo_theme, true);
			door.SetTrigger("go");
			Invoke ("vigo_enters", 0.2f);
			set_timer (1f);
			break;
		case 5:
			create_player_monologe (new string[]{"use_expl_padlock_4"}, null);
			break;
		case 6:
			// The three delayed calls fire at 0.1, 0.3 and 0.6 seconds, and the next step at 0.7
			// seconds, after all of them.
			Invoke("animate_use",0.1f);
			Invoke("deton_anim_leaver", 0.3f);
			Invoke ("animate_end_use", 0.6f);
			set_timer (0.7f);
			break;
		case 7:
			bomb_go.SetActive(true);
			set_timer (0.2f);
			break;
		case 8:
			charge.SetTrigger ("go");
			sp_render.enabled = false;
			sp_door.sprite = spr_door_fall;
			set_timer (1f);
			
			vigo.body.SetBool ("cake",false);
			vigo.body.SetTrigger ("stain");
			break;
		case 9:
			create_player_monologe (new string[]{"use_expl_padlock_5","use_expl_padlock_6","use_expl_padlock_7"}, null);
			break;
		case 10:
			create_player_monologe(new string[]{"use_expl_padlock_8"},null);
			foxy.walk_to (step_romeros_escape, false);
			wal.walk_to(step_romeros_escape, false);
			mang.walk_to(step_romeros_escape, false);
			vigo.walk_to(step_vigo_walks_cast, false);
			break;
		case 11:
			vigo.body.SetTrigger ("emote_arm");
			set_timer (1.8f);
			break;
		case 12:
			root.player_script.copy_direction (step_cid_throw_obj);
			root.player_script.hide_body();
			cid_throws_dummy.SetActive(true);
			break;
		case 13:
			vigo.body.SetTrigger("hit");
			break;
		case 14:
			root.player_script.show_body();
			cid_throws_dummy.SetActive(false);
			vigo.look_right();
			create_player_monologe (new string[]{"use_expl_padlock_9",
				"use_expl_padlock_10",
				"use_expl_padlock_11",
				"use_expl_padlock_12",
				"use_expl_padlock_13",
				"use_expl_padlock_14",
				"use_expl_padlock_15",
				"use_expl_padlock_16"	
			},null);
			break;
		case 15:
			// Cid escapes 30 units up, along pathfinder_cid_escapes instead of his usual grid; the
			// next step follows 1 second later.
			Vector3 v3 = current_user.transform.position+new Vector3(0, 30);
			current_user.PathFinder = pathfinder_cid_escapes;
			current_user.walk_to (v3, false);
			Invoke (continue_invoke_name, 1f);

			break;
		case 16:
			create_player_monologe (new string[]{"use_expl_padlock_17"}, null);
			break;
		case 17:
			root.remove_item("vhs",1);
			root.set_screen_fade ();
			root.change_scene ("part7_title", true, true);
			break;
		}
	}
}
