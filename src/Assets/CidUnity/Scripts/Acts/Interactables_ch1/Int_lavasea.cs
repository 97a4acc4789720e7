/*
 * Lava that accepts only the dead rat. Using the rat hides the player and plays the burn
 * animation. Two seconds later the player is shown again, carbonised_rat is added with its end
 * line, and the item action ends.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Int_lavasea : Interactable_object {

	public Animator rat_burn;
	private string[] array_combinations = new string[] {"dead_rat"
	};
	
	public override void Start ()
		{
	
		base.Start ();
		
		
		}
		
		
		public override void use_with_item_selected ()
		{
		// Both dialogs are cleared so no start line plays. The end line is filled in later by
		// combine_with_items_selected.
		start_use_item_dialog=null;
		end_use_item_dialog=null;

		
		check_combinations (array_combinations, 1);
		}
		
		public override void use_item_action ()
		{	if (Last_string_item_combine == "dead_rat") {
				root.player_script.hide_body();
				rat_burn.SetTrigger("go");
				// Invoked by name, so complete_rat_burn runs after the 2-second burn animation.
				Invoke ("complete_rat_burn",2f);

			}else{
			base.use_item_action ();
			}
		}

	
	void complete_rat_burn()
	{
			root.player_script.show_body();
			combine_with_items_selected ();
			end_use_item_action ();
	}
		
		
		
  public override void combine_with_items_selected ()
	{
			if (Last_string_item_combine == "dead_rat") {
				root.add_item("carbonised_rat",1,true);
				
		
				end_use_item_dialog =  new string[]{
				"dead_rat_use_lava"
				};
		}

		
	}

		
}
