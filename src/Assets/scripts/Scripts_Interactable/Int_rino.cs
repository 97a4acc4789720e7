/*
 * Controls rino and two cutscenes built on him. Using the rino picture starts a short movie: a
 * monologue, then a hand animation and removal of the picture. The love letter is the only item
 * that combines. Its movie sets "rinobrokenstaff", plays nine monologue steps, removes the letter
 * and walks the player out through door. pic_movie and love_movie choose which sequence
 * continue_script advances. Update turns the player as certain dialog lines play.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Int_rino : Interactable_actor, Idirectable 
{
	public GameObject metal_horse;
	public GameObject step_rino;
	public GameObject step_cid_brutality;
	public Game_Character rino_char;
	public Interactable_object door;

	private bool pic_movie;
	private bool love_movie;
	
	private int movie_step;
	
	/// <summary>
	/// Set in the love-letter movie and read at Start to show the metal horse, with its animator
	/// disabled.
	/// </summary>
	private string event_broken_staff = "rinobrokenstaff";
	private string[] array_combinations = new string[]{"rino_love_letter"};
	private string[] diag_gluepic= new string[]{"rino_glupicture_1"};
	private string[] diag_pic= new string[]{"rino_picture_1","rino_picture_2","rino_picture_3","rino_picture_4","rino_picture_5"};
	
	
	
	public override void Start()
	{
		base.Start ();
		if (root.get_event(event_broken_staff)) 
		{
			metal_horse.GetComponent<Animator>().enabled = false;
			metal_horse.SetActive(true);
		}
	}
	
	
	public override void use_with_item_selected ()
	{
		check_combinations (array_combinations, 1);
	}
	
	public override void combine_with_items_selected ()
	{ 
		if (Last_string_item_combine == "rino_love_letter") 
		{
			rino_char.body.SetBool("letter", true);
		}
		base.combine_with_items_selected ();
	}
	
	public override void end_use_item_action ()
	{
		love_movie = true;
		root.current_cutscene_director = this;
		// Restarts the love-letter sequence at step 0 and runs it at once, rather than waiting for
		// the cutscene hook.
		movie_step = 0;
		continue_script();
	}
	
	public override void cant_use_item_action ()
	{
		if (Last_string_item_combine == "rino_pic") 
		{
			pic_movie = true;
			// The picture is refused as an item, but the refusal starts a movie whose
			// continue_script removes the picture.
			root.current_cutscene_director = this;
			create_player_monologe(diag_pic, null);
		}else if(Last_string_item_combine == "glue_rino_pic")
		{
			create_player_monologe (diag_gluepic, null);
		}else if (Last_string_item_combine == "metal_horse") 
		{
			create_player_monologe (new string[]{"guards_item_metalhorse"}, null);
		}
		else 
		{
			base.cant_use_item_action ();
		}
	}
	
	private void cid_look_brutality()
	{
		
		current_user.copy_direction (step_cid_brutality);
	}
	
	
	public void continue_script()
	{
		if (pic_movie) 
		{
			animate_use ();
			Invoke("animate_end_use", 0.5f);
			// Releases input and deselects the item 0.5 seconds later, matching the end of the
			// animation.
			Invoke("end_movie", 0.5f);
			pic_movie = false;
			root.remove_item("rino_pic", 1);
		} else if (love_movie) 
		{
			// movie_step is raised after the switch, so case 0 runs on the call made from
			// end_use_item_action.
			switch(movie_step)
			{
			case 0:
				current_user.clean_character_actions();
				root.add_event(event_broken_staff);
				create_player_monologe (new string[]{"rino_picture_1","rino_lovelett_1","rino_lovelett_2","rino_lovelett_3","rino_lovelett_4"},null);
				break;
			case 1:
				rino_char.body.SetBool("letter", false);
				rino_char.set_as_director_target();
				rino_char.walk_to (step_rino, false);
				current_user.walk_to (step_cid_brutality, false);
				// After 1 second, cid copies step_cid_brutality's facing.
				Invoke ("cid_look_brutality", 1f);
				break;
			case 2:
				create_player_monologe (new string[]{"rino_lovelett_5","rino_lovelett_6"},null);
				break;
			case 3:
				rino_char.body.SetTrigger ("hit");
				break;
			case 4:
				create_player_monologe (new string[]{"rino_lovelett_7","rino_lovelett_8"},null);
				break;
			case 5:
				rino_char.look_left();
				create_player_monologe (new string[]{"rino_lovelett_9","rino_lovelett_10","rino_lovelett_11","rino_lovelett_12","rino_lovelett_13","rino_lovelett_14"},null);
				break;
			case 6:
				rino_char.look_right();
				create_player_monologe (new string[]{"rino_lovelett_15","rino_lovelett_16","rino_lovelett_17","rino_lovelett_18"},null);
				break;
			case 7:
				rino_char.look_left();
				create_player_monologe (new string[]{"rino_lovelett_19","rino_lovelett_20","rino_lovelett_21","rino_lovelett_22","rino_lovelett_23","rino_lovelett_24","rino_lovelett_25","rino_lovelett_26"},null);
				break;
			case 8:
				root.remove_item("rino_love_letter", 1);
				// Hands the player to door, to leave through it automatically.
				root.player_script.ai_door(door);
				break;
			}
			movie_step++;
		}
	}
	
	
	private void Update()
	{
		if (root.text_manager.talking) 
		{
			// Checked every frame while text is showing; each listed line turns the player toward
			// rino's step or toward look_position.
			switch(root.text_manager.get_current_line())
			{
				case "rino_picture_2":  
				case "rino_lovelett_3"://cid mira rino
					root.player_script.look_at (step_rino);
					break;
				case "rino_lovelett_4":  
				case "rino_picture_3":  
					root.player_script.look_at (look_position);
					break;
			}
		}
	}
	
	private void end_movie()
	{
		root.current_cutscene_director = null;
		root.Input_blocked = false;
		root.inventory.deselect_item ();	
	}
	
	
}
