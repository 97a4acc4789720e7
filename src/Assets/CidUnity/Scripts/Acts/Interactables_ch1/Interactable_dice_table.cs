/*
 * Table that drives the gamblers cutscene. Dice continue it at its current step. Sugar cubes
 * record an event and move the cutscene to step 100 first. Other items go to
 * check_walk_to_dont_use_item. The options menu is hidden when the table is enabled and shown
 * again when the cutscene continues.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_dice_table : Interactable_object {

	public cutscene_director gamblers_cutscene;

	/// <summary>
	/// Start is empty and does not call base.Start.
	/// </summary>
	public override void Start ()
		{
			
		}


		public override void use_with_item_selected ()
		{
			
				if (check_combination ("dice", 1)) {
						continue_cutscene ();
				} else if (check_combination ("town_alley_sugar_cubes", 1)) {
						root.add_event ("cidusesugarcubes");
						// Setting step_indx to 100 makes the director continue from that step
						// instead of its current one.
						gamblers_cutscene.step_indx=100;
						continue_cutscene ();
				} else {
					
						current_user.check_walk_to_dont_use_item (this);
				}
				
		}

		void OnEnable ()
		{
				root.game_ui.hide_options_menu ();
				
		}


		void continue_cutscene ()
		{
				root.game_ui.show_options_menu ();
				root.current_cutscene_director = gamblers_cutscene;
				root.Input_blocked = true;
				gamblers_cutscene.continue_script ();

				root.inventory.deselect_item ();
		}


		/// <summary>
		/// Unlike a plain check, a match here also removes one of the selected item from the
		/// inventory.
		/// </summary>
		public override bool check_combination (string _combine_id, int _q = 1)
		{
			if (check_item_selected_vs_string (_combine_id)) {
				root.remove_item (_combine_id, 1);
				return true;
			} else {
			
						return false;
	
				}
		}

}
