/*
 * Handles a map that breaks when grabbed. The break is saved as an event and reapplied at Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Interactable_map : Interactable_object 
{
	public AudioClip sfx_mapa;	

	private string event_map_break = "lavacavermapbreak";
	
	public override void Start()
	{
		base.Start ();
		if (root.get_event (event_map_break)) 
		{
			break_map();
		}
	}
	
	public override void grab_item ()
	{
		break_map();
		root.add_event(event_map_break);
		music_manager.play_sound(sfx_mapa, transform.position);
	}
	
	private void break_map()
	{
		sp_render.sprite = sp_replace_grab;
		// Disabling the collider leaves the broken map visible but no longer interactive.
		GetComponent<Collider2D>().enabled = false;
	}
}
