/*
 * Sets up a castle door that cycles through three rooms in a fixed ring. Start finds the current
 * scene's index, then steps back one for a left door or forward one for a right door, wrapping at
 * both ends. Example: a right door in "laboratory" goes 2 + 1 = 3, which wraps to 0,
 * "tresure_room". Each door-and-room pair has its own event, set on use, and door_autoname is
 * switched off until that event exists.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Int_door_evilcastle : Interactable_object
{
	public bool left_door;
	
	private string[] array_locations = new string[]{"tresure_room","library","laboratory"};
	
	private int indx_location;
	
	private string current_scene;
	private string door_use_event;
	
	public override void Start ()
	{
		is_door = true;
		
		for(int a = 0 ; a < array_locations.Length; a++)
		{
			if (root.get_scene_name() == array_locations[a])
			{
				// If the scene isn't in the array, indx_location keeps its default 0.
				indx_location = a;
			}
		}
		
		if(left_door)
		{
			indx_location -= 1;//0-1=-1
			door_start_step_name = "door_right";
		}else
		{
			indx_location += 1;//2+1=3
			door_start_step_name = "door_left";
		}
		
		if(indx_location > array_locations.Length-1)
		{
			indx_location = 0;
		}else if(indx_location <0)
		{
			indx_location = array_locations.Length -1;
		}
		
		
		door_destination = array_locations[indx_location];
		// The event name joins the destination and the current scene, for example "library" +
		// "tresure_room", so each direction is tracked on its own.
		door_use_event = door_destination + root.get_scene_name();
		if ( !root.get_event(door_use_event))
		{
			door_autoname = false;
		}
	}
	private void rotate_indx()
	{
		indx_location ++;
		if(indx_location > array_locations.Length-1)
		{
			indx_location = 0;
		}
	}
	
	public override void use_door ()
	{
		root.add_event(door_use_event);
	}
}
