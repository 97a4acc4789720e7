/*
 * Peanuts that switch to the empty name and blank refusal dialogs. The switch happens when
 * quantity is zero or less at start, and after every completed use.
 */
using UnityEngine;

public class Interactable_peanuts : Interactable_object {
public Sprite sp_peanuts_empty;

	private void change_desc(){
		cant_talk_dialog = new string[] { };
		cant_use_dialog = new string[] {};
		display_name = "peanuts_empty";
		text_command_display_talkto = "talkto";

	}
	public override void Start ()
	{
		base.Start ();
		// Runs after base.Start, so quantity is checked only after the base has initialised.
		if (quantity <= 0) {
			change_desc ();
		}
	}
	public override void complete_use_action(){
		base.complete_use_action ();
		change_desc ();
	}
}
