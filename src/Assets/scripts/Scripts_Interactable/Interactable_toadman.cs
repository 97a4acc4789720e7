/*
 * Renames the toad man after his intro event and swaps his examine line once the free-drinks event
 * is set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Interactable_toadman : Interactable_actor 
{
	private string[] look_dialog_alt = new string[]{"toad_man_exam_b"};

	
	public override void Start ()
	{
		base.Start ();
	}
	
	public override void special_mouseenter_function ()
	{
		if (root.get_event ("toadman_intro_1"))
		{
			display_name = "toad_man_name";
		}
		if (root.get_event ("cid_has_freedrinks")) 
		{
			look_dialog = look_dialog_alt;
		}
	}
}
