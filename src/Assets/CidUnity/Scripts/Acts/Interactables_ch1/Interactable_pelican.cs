/*
 * Pelican that accepts sewer water, rum and diet soda. Using one sets the dialogs, hides the
 * player, plays the drink animation and completes 1.6 seconds later. Sewer water makes the pelican
 * the director and leads to a barf that records fishbarf. continue_script restores the animation
 * layer and plays the end line. Rum and soda give back an empty long glass and end the item
 * action. Coconut and evil juice have their own refusal lines.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;


public class Interactable_pelican : Interactable_object,Idirectable {
	private string event_fishbarf = "fishbarf";

	public Animator pelican_anim;
	
	private string[] array_combinations = new string[] {"sewer_water_glass", "rum", "flash_of_diet_soda"
	};
	
	
	private string[] diag_coco = new string[] {"pelican_item_fruit_coco_1",
		"pelican_notalk_2",
		"pelican_item_fruit_coco_2"
		
	};
	private string[] diag_juice = new string[] {
		"pelican_item_juice_1",
		"pelican_item_juice_2"	
	};

	
	public override void Start ()
		{
		
				base.Start ();
		}

		public override void use_with_item_selected ()
		{


				check_combinations (array_combinations, 1);
		}
		
		public override void use_item_action ()
		{
			// Both dialogs are cleared and then refilled, so a value from a previous item never
			// carries over.
			start_use_item_dialog=null;
			end_use_item_dialog=null;

				if (Last_string_item_combine == "sewer_water_glass") {
						start_use_item_dialog =  new string[]{
				"pelican_item_sewer_1"
			};
					end_use_item_dialog =  new string[]{
				"pelican_item_sewer_2"
			};
				} else {
						
						
						start_use_item_dialog = new string[]{
						"pelican_item_drink_1"
				};
						end_use_item_dialog = new string[]{
						"pelican_item_drink_2"
				};
			}
				
				current_user.hide_body ();
				pelican_anim.SetTrigger ("drink");

				// complete_use_item_action is invoked by name after the 1.6-second drink
				// animation.
				Invoke ("complete_use_item_action", 1.6f);
		}
	
		public override void complete_use_item_action ()
		{
				current_user.show_body ();
				if (Last_string_item_combine == "sewer_water_glass") {
						root.current_cutscene_director = this;
						Invoke ("barf", 0.1f);
						// Clearing the user's actions keeps the player from continuing the item
						// flow while the barf scene runs.
						current_user.clean_character_actions ();
				} else {
						root.add_item ("empty_glass_long", 1,false);
						end_use_item_action ();
				}
				
		}

		void barf(){
			// Layer 1 stays at zero weight during the barf and is set back to 1 in
			// continue_script.
			pelican_anim.SetLayerWeight (1, 0);
			pelican_anim.SetTrigger ("barf");
			root.add_event(event_fishbarf);
		}

			public void continue_script ()
			{
				root.current_cutscene_director = null;
				pelican_anim.SetLayerWeight (1, 1);
					create_player_monologe (end_use_item_dialog);
			}
	
	  public override void cant_use_item_action ()
	{
				if (Last_string_item_combine == "coconut") {
						create_player_monologe (diag_coco);
				} else if (Last_string_item_combine == "evil_juice_bottle") {
						create_player_monologe (diag_juice);
				} else {
				
						base.cant_use_item_action ();
				}
		}
}
