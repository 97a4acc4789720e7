/*
 * Runs a short fridge sequence. Use opens the door, then three timed continue_script steps play
 * the reach animation, grant "walnut_pie" through grab_item, close the door and release input.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Int_fridge : Interactable_object, Idirectable
{
	public GameObject door;
	
	public AudioClip sfx_open;
	public AudioClip sfx_close;
	
	private int movie_step;
	
	public override void Start(){
		grab_id = "walnut_pie";
		base.Start();
	}
	
	public override void complete_use_action ()
	{
		music_manager.play_sound (sfx_open);
		door.SetActive (true);
		root.current_cutscene_director = this;
		animate_end_use ();
	}
	
	public void continue_script()
	{
		// movie_step is raised after the switch, so the first call runs case 0. Each earlier case
		// schedules the next one 0.5 seconds later.
		switch (movie_step) 
		{
		case 0:
			current_user.clean_character_actions();
			Invoke ("continue_script", 0.5f);
			break;
		case 1:
			animate_use ();
			Invoke ("continue_script", 0.5f);
			break;
		case 2:
			grab_item ();
			animate_end_use ();
			music_manager.play_sound (sfx_close);
			door.SetActive (false);
			// The last step clears the cutscene director and unblocks input, handing control back
			// to the player.
			root.current_cutscene_director = null;
			root.Input_blocked = false;
			break;
		}
		movie_step++;
	}
	
}
