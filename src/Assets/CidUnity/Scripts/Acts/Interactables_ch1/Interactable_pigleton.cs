/*
 * Pig actor present only after cidescapesbase. After pigleton_b1_1 it is on strike until it has
 * been given a sandwich, fernet and a souffle, each tracked by an event. While on strike, an item
 * use chooses an animation trigger and end lines, and completing the use fires that trigger.
 * Ending an item use makes the pig the director. Once chestgrave is set, continue_script plays
 * lines, walks the pig to the chest, says a last line and loads the graveyard; otherwise it just
 * releases input.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_pigleton  : Interactable_actor,Idirectable{

	public Game_Character ch_pig;
	public GameObject step_chest;

	private int step_movie;

	private string[] combinations_array = new string[] {
		"worm_sufle",
		"tongue_sandwitch",
		"glas_fernet"
	};
	string[] fernet_lines = new string[]{"pig_fernet_1",
		"pig_fernet_2",
		"pig_fernet_3",
		"pig_fernet_4",
		"pig_fernet_5",
		"pig_fernet_6",
		"pig_fernet_7"
	};

	string[] sufle_lines = new string[]{
		"pig_suffle_1",
		"pig_suffle_2"
	};

	string[] sand_lines = new string[]{
		"pig_sandwitch_1",
		"pig_sandwitch_2"
	};

	string[] end_strike_1 = new string[]{
		"pig_end_strike_1",
		"pig_end_strike_2",
		"pig_end_strike_3",
		"pig_end_strike_4"
		
	};
	
	string[] end_strike_2 = new string[]{
		"pig_end_strike_5"
		
	};


	private string triger_name = "none";

	public override void Start ()
	{
		ch_pig.look_left ();
		remove_combine_item = true;
		if (!root.get_event ("cidescapesbase")) {
			gameObject.SetActive (false);
		}
	}

	public override void special_mouseenter_function ()
	{
		if (root.get_event ("pigleton_intro_1")) {
			display_name = "giant_pig_name";
		}
	}


	public override void use_with_item_selected ()
		{

				if (is_on_strike ()) {
						check_combinations (combinations_array, 1);
						// Reset so an item with no reaction leaves "none" and
						// complete_use_item_action fires no trigger.
						triger_name = "none";
						
						

							// These checks read Last_string_item_combine as left by
							// check_combinations. The food event is recorded at this point, before
							// the use completes.
							if (Last_string_item_combine == "tongue_sandwitch") {
								end_use_item_dialog = sand_lines;
								root.add_event ("gsandwitchpig");
								triger_name = "sand";
							}
							
							if (Last_string_item_combine == "glas_fernet") {
								end_use_item_dialog = fernet_lines;
								root.add_event ("gfernetpig");
								triger_name = "fernet";
							}
							
							
							
							if (Last_string_item_combine == "worm_sufle") {
								
								end_use_item_dialog = sufle_lines;
								root.add_event ("gsuflepig");
								triger_name = "worm";
							}
				} else {
						// When not on strike, only the actor's own combine_id is accepted.
						check_combination (combine_id, 1);
				}
		}
		
		public override void complete_use_item_action ()
		{
		 
				if(triger_name !="none"){
						ch_pig.body.SetTrigger (triger_name);
				}
				base.complete_use_item_action ();

			   
		}

	/// <summary>
	/// Returns false before pigleton_b1_1, and true while any of the three food events is missing.
	/// For example, with sandwich and fernet given but no souffle, it returns true. When all three
	/// are present, it records chestgrave as a side effect and returns false.
	/// </summary>
	private bool is_on_strike ()
		{
		if (root.get_event ("pigleton_b1_1")) {
			if (!root.get_event ("gsandwitchpig")) {
				return true;
			}
			if (!root.get_event ("gfernetpig")) {
				return true;
			}
			if (!root.get_event ("gsuflepig")) {
				return true;
			}
			root.add_event ("chestgrave");
			return false;
		}
		return false;
		}


		public override void end_use_item_action ()
		{
				// This call is made for its side effect: after the third food it records
				// chestgrave before continue_script checks it.
				is_on_strike ();
				root.current_cutscene_director = this;
				base.end_use_item_action ();
		}


		public void continue_script ()
		{
				if (root.get_event ("chestgrave")) {
			
			
						// Steps 0 to 2 wait for the previous monologue or walk. Any step after 2
						// spawns the player at the chest point and changes scene.
						if (step_movie == 0) {
								create_player_monologe (end_strike_1);
						} else if (step_movie == 1) {
					ch_pig.set_as_director_target();
								ch_pig.walk_to (step_chest);
					
					
						} else if (step_movie == 2) {
								create_player_monologe (end_strike_2);
								
						} else {
								
								
								
								// The spawn name is set before the fade and scene change so the
								// graveyard places the player by the delivered chest.
								root.player_spawn = "step_position_chest_delivered";
								root.set_screen_fade ();
								root.change_scene ("graveyard", true, true);
						}
			
						step_movie++;
				} else {
			
						root.current_cutscene_director = null;
						root.Input_blocked = false;
				}
				

		}


	public override void cant_use_item_action ()
		{
				// The sugar-cube and sausage lines apply only while on strike. Otherwise those
				// items get the base refusal.
				if (is_on_strike ()) {
						if (Last_string_item_combine == "town_alley_sugar_cubes") {
								create_player_monologe (new string[]{
				                            "piggleton_item_sugar_1",
				                            "piggleton_item_sugar_2",
				                            "piggleton_item_sugar_3"
			}
				                        );
						
								return;
						} else if (Last_string_item_combine == "sausage") {
								create_player_monologe (new string[]{
				                            "pigleton_item_sausage"
			}
				                        );
						
								return;
						} 
				}
				base.cant_use_item_action ();
		}


}
