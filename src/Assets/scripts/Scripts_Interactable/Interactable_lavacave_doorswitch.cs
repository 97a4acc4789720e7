/*
 * Handles a cave switch that opens a door once. Grabbing it sets an event, and on later loads that
 * event restores the used state and hides the door.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Interactable_lavacave_doorswitch : Interactable_object {
	
	public Animator door_animator;
	public GameObject cave_passage;
	
	private string event_used = "lavacaveswitch";
	
	public override void Start(){
		base.Start ();
		
		if(root.get_event(event_used))
		{
			use_this();
			door_animator.gameObject.SetActive(false);
		}
	}
	
	public override void grab_item ()
	{
		use_this();
		door_animator.SetTrigger("go");
		root.add_event(event_used);
	}
	
	private void use_this()
	{
		// Turns off the door's collider, swaps the sprite, disables further use and shows the cave
		// passage.
		door_animator.gameObject.GetComponent<Collider2D>().enabled = false;
		sp_render.sprite = sp_replace_grab;
		can_be_use = false;		
		cave_passage.SetActive(true);
	}
}
