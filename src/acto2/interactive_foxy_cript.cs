/*
 * A crypt actor that brews a potion from three items and then runs two scripted cutscenes. Giving
 * "fly_hair", "purple_lizz_tail" or "bowl_of_salt" records an event and picks a reply. Once all
 * three events are set, continue_script steps 0 to 8 heal the mangoose and walk everyone back.
 * Talking after "mangfixedleg", "chestgrave" and "walawake" jumps to step 101. Steps 101 to 110
 * move the group out, open the chest, shake the camera and load "graveyard". Update keeps fch
 * facing the player and turns the player during two lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class interactive_foxy_cript : Interactable_actor, Idirectable {
	public Interactable_mangoose_cript mang_script;
	public Game_Character fch,walch,manch;
	public GameObject step_mang;
	public GameObject step_cid,part_heal,step_exit;
	public GameObject step_cid_avoid_mang,step_cid_looks_camera;
	public Animator mang_body, chest_anim;
	public NodeGrid pathfinder_end;
	public AudioClip sfx_f1,sfx_f2,sfx_heal,sfx_step_mang;

	/// <summary>
	/// While true, Update turns fch toward the player every frame. It is cleared at step 0 and set
	/// again at step 8.
	/// </summary>
	bool follow_cid = true;

	/// <summary>
	/// Loaded in Start and played at step 101, with prevent_music_change set.
	/// </summary>
	private AudioClip music_silly;

	/// <summary>
	/// The start position, walked back to at step 7.
	/// </summary>
	private Vector2 original_position;

	/// <summary>
	/// Items accepted for the potion. "green_lizard_tail" is not among them and gets its own reply
	/// in cant_use_item_action.
	/// </summary>
	string[] array_combinations = new string[]{"purple_lizz_tail","bowl_of_salt","fly_hair"};
	string[] fly_dialog = new string[]{ "foxy_fhair_1", "foxy_fhair_2", "foxy_fhair_3" };
	string[] pliz_dialog = new string[]{ "foxy_purpliz_1", "foxy_purpliz_2", "foxy_purpliz_3","foxy_purpliz_4", "foxy_purpliz_5", "foxy_purpliz_6" };
	string[] gliz_dialog = new string[]{ "foxy_greenliz_1", "foxy_greenliz_2", "foxy_greenliz_3", "foxy_greenliz_4","foxy_greenliz_5", "foxy_greenliz_6" };
	string[] salt_dialog = new string[]{ "foxy_salt_1", "foxy_salt_2", "foxy_salt_3"};

	string[] lines_end = new string[]{"foxy_pot_ready_1"};
	string[] foxy_ask_drink_potion = new string[]{"foxy_pot_ready_2","foxy_pot_ready_3"};
	string[] lines_start = new string[]{"foxy_pot_ready_4","foxy_pot_ready_5","foxy_pot_ready_6","foxy_pot_ready_7","foxy_pot_ready_8"};
	string[] lines_start2 = new string[]{"foxy_pot_ready_9"};

	string[] lines_complete = new string[]{ "rom_cript_ready_1", "rom_cript_ready_2", "rom_cript_ready_3","rom_cript_ready_4","rom_cript_ready_5","rom_cript_ready_6","rom_cript_ready_7"};

	public override void Start(){
		music_silly = Resources.Load<AudioClip> ("music_basement");
		original_position = transform.position;
		remove_combine_item = true;

	}

	public override void use_with_item_selected(){
		check_combinations (array_combinations);
	}
	
	public override void cant_use_item_action(){
		if (Last_string_item_combine == "green_lizard_tail") {
			create_player_monologe (gliz_dialog);
		} else {
			base.cant_use_item_action ();
		}
	}
	public override void end_use_item_action(){
		// Each accepted item sets its reply and event; any other item leaves end_use_item_dialog
		// unchanged.
		if (Last_string_item_combine == "fly_hair") {
			end_use_item_dialog= fly_dialog ;
			root.add_event ("cid_give_flyhair");
		}
		if (Last_string_item_combine == "purple_lizz_tail") {
			end_use_item_dialog= pliz_dialog ;
			root.add_event ("cid_give_pliz");
		}	
		if (Last_string_item_combine == "bowl_of_salt") {
			end_use_item_dialog= salt_dialog ;
			root.add_event ("cid_give_salt");
		}
		// Example: salt and the purple tail were given earlier and the hair is given now. All
		// three events are set, so the hair reply plays under this director. step is still 0
		// unless the talk path already moved it, so the next continue_script starts the potion
		// sequence.
		if (root.get_event ("cid_give_salt")
			&& root.get_event ("cid_give_pliz")
			&& root.get_event ("cid_give_flyhair")) {
			root.current_cutscene_director = this;
			create_player_monologe (end_use_item_dialog);
		}else{
			base.end_use_item_action ();
		}
	}

	public override void talk_action(){
		if (root.get_event ("mangfixedleg") && root.get_event ("chestgrave")&& root.get_event ("walawake")) {
			root.current_cutscene_director = this;
			// Jumps past the potion steps. The increment at the end of continue_script means the
			// first call runs step 101.
			step = 101;
			create_player_monologe (lines_complete);
		} else {
			base.talk_action ();
		}
	}

	void set_timer(float _t){
	Invoke ("continue_script", _t);
	}

	/*cutscene
	 * potion ready
	 * script start
	 * script end
	 * 
	 * 
	 * 
	*/
	int step = 0;
	/// <summary>
	/// Runs only the block for the current step, then increments step. Steps 2, 4, 102, 103, 106
	/// and 108 schedule their own next call through set_timer; all other steps wait for an outside
	/// call. Steps 9 to 100 and anything past 110 do nothing.
	/// </summary>
	public void continue_script(){
		if(step==0){
			follow_cid = false;
			
				root.add_event ("mangfixedleg");
				// Calls the mangoose Start again after adding the event, so its colliders and look
				// text switch at once.
				mang_script.Start ();
				fch.set_as_director_target ();
				fch.walk_to (step_mang,false);
				root.player_script.clean_character_actions ();
				root.player_script.walk_to (step_cid,false);
		
		}
		if (step == 1) {
			create_player_monologe (lines_end);
		}
		if (step == 2) {
			fch.body.SetTrigger ("potion");
			set_timer (1.7f);
		}
		if(step == 3){
			mang_body.SetTrigger ("potion");		
			root.text_manager.set_conversation (new List<Talk_item>(){new Talk_item("foxy_pot_ready_2","talk",true,5f),new Talk_item("foxy_pot_ready_3","drink",true,5f)},true);

		}
		if (step == 4) {
			part_heal.SetActive (true);
			mang_body.SetTrigger ("heal");
			music_manager.play_sound (sfx_heal);
			set_timer (1f);
		}
		if (step == 5) {
			mang_body.SetTrigger ("stand");
			music_manager.play_sound (sfx_step_mang);
			// Changes where the player spawns next; this potion sequence itself loads no scene.
			root.player_spawn = "step_position_cript";
			create_player_monologe (lines_start);
		}
		if (step == 6) {
			fch.look_left ();
			create_player_monologe (lines_start2);
		}
		if (step == 7) {
			fch.set_as_director_target ();
			fch.walk_to (original_position,false);
			root.player_script.set_look_follow_target (fch.gameObject);
		}
		if (step == 8) {
			follow_cid = true;
			root.player_script.set_look_follow_target (null);
			root.current_cutscene_director = null;
			root.Input_blocked = false;
		}
		if(step == 101){
			music_manager.play_music (music_silly, true);
			root.prevent_music_change = true;
			root.player_script.clean_character_actions ();
			root.player_script.set_as_director_target ();
			root.player_script.walk_to (step_cid_avoid_mang,false);
		}
		if(step == 102){
			root.player_script.copy_direction (step_cid_avoid_mang);
			// Swaps fch's path grid before it heads to the exit at 0.2 s. The mangoose follows at
			// 0.5 s and the walrus at 1.7 s, while the next step comes at 4 s.
			fch.PathFinder = pathfinder_end;
			Invoke ("walgo", 1.7f);
			Invoke ("foxygo", .2f);
			Invoke ("manggo", .5f);
			set_timer (4f);
		}
		if(step == 103){
			chest_anim.enabled = true;
			set_timer (2.7f);
		}
		if (step == 104) {
			root.player_script.copy_direction (step_cid_looks_camera);
			create_player_monologe (new string[]{ "rom_cript_ready_8" });
		}
		if (step == 105) {
			create_player_monologe (new string[]{ "rom_grave_1", "rom_grave_2" });
		}
		// Steps 106 and 108 share a tremor and a sound and continue after 0.7 s. Step 107 uses the
		// other sound and waits on a line.
		if (step == 106 || step == 108) {
			create_tremor ();
			music_manager.play_sound(sfx_f1);
			set_timer (.7f);
		}
		if (step == 107) {
			create_tremor ();
			music_manager.play_sound(sfx_f2);
			create_player_monologe (new string[]{ "rom_grave_3" });
		}
		if (step == 109) {
			create_player_monologe (new string[]{ "rom_grave_4" });
		}
		if (step == 110) {
			// Freezes camera movement and starts a fade before loading "graveyard" at spawn
			// "step_cript".
			root.main_camera_script.can_move = false;
			root.player_script.walk_to (step_exit,false);
			root.set_screen_fade ();
			root.add_event ("ch2_end_movie");
			root.player_spawn = "step_cript";
			root.change_scene ("graveyard", true, true);

		}
		step++;
	}
	public void create_tremor(){
		// Writes a tremor offset of 0.2 and a decay speed of 0.2 on the main camera script.
		root.main_camera_script.tremor_decay_speed = .2f;
		root.main_camera_script.tremor_x = .2f;
	}
	private void walgo(){
		walch.walk_to (step_exit,false);
	}
	private void foxygo(){
		fch.walk_to (step_exit,false);
	}
	private void manggo(){
		manch.walk_to (step_exit,false);
	}

	void Update(){

		if (follow_cid) {

			// If the player is left of this object the character looks left; an equal x counts as
			// right.
			if (root.player_script.transform.position.x < transform.position.x) {
				fch.look_left ();
			} else {
				fch.look_right ();

			}

		}

		// While "foxy_greenliz_5" or "foxy_greenliz_6" is the current line, the player turns to
		// the mangoose or to this actor. The check runs every frame, so the look is held for the
		// whole line.
		if (root.text_manager.talking) {
			if (root.text_manager.get_current_line () == "foxy_greenliz_5") {
				root.player_script.look_at (mang_script.look_position);
			}
			if (root.text_manager.get_current_line () == "foxy_greenliz_6") {
				root.player_script.look_at (look_position);
			}
		}

	}
}
