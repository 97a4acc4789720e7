/*
 * Bar-keeper actor that accepts rum, diet soda and the long empty glass, and shows its real name
 * on hover once paulo_intro_1 is recorded.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_barman : Interactable_actor {

	private string real_name="paulo_name";
	private string[] array_combinations = new string[] {"rum", "flash_of_diet_soda", "empty_glass_long"
	};
	// Use this for initialization
	public override void Start ()
	{

		base.Start ();
	}
	
	public override void special_mouseenter_function ()
	{

		if (root.get_event ("paulo_intro_1")) {
			display_name = real_name;
		}
	}
		

	public override void use_with_item_selected ()
	{
		
		
		check_combinations (array_combinations, 1);
	}


}
