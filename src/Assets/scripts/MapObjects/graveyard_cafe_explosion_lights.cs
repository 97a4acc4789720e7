/*
 * One-shot sequence on scene start. It runs only if "walawake" is set and the lights event is not.
 * It blocks input, hides the player and records the event. One second later it plays the light
 * animation and explosion sound. Three seconds after that, it queues eight dialog lines and loads
 * the "cript" scene at a set spawn point.
 */
using UnityEngine;

public class graveyard_cafe_explosion_lights : MonoBehaviour
{
	
	private string event_name = "graveyard_cafe_ligths";
	public Animator lights_anim;
	public AudioClip sfx_expl;
	
	// Use this for initialization
	void Start ()
	{
		if (root.get_event(event_name))
			return;
		
		if (root.get_event("walawake"))
		{
			root.Input_blocked = true;
			root.player_script.hide_body();
			// The event is recorded before the movie plays, so a later Start returns at the first
			// check.
			root.add_event(event_name);
			
			Invoke("play_movie", 1f);
		}

	}
	
	private void play_movie ()
	{
		lights_anim.enabled = true;
		music_manager.play_sound(sfx_expl);
		Invoke("change_screen", 3f);
	}

	private void change_screen ()
	{
		root.buffered_start_dialog = new string[8] {
			"walrus_alt_item_cafe_2",
			"walrus_alt_item_cafe_3",
			"walrus_alt_item_cafe_4",
			"walrus_alt_item_cafe_5",
			"walrus_alt_item_cafe_6",
			"walrus_alt_item_cafe_7",
			"walrus_alt_item_cafe_8",
			"walrus_alt_item_cafe_9"
		};
		// The set_screen_fade call comes before change_scene, and player_spawn is assigned right
		// after the change is requested.
		root.set_screen_fade(0f, 5f, 5f);
		root.change_scene("cript", true, true);
		root.player_spawn = "step_position_cript_cafe";
		
	}
}
