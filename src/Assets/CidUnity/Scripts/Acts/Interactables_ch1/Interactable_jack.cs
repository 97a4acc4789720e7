/*
 * Actor present only after cidescapesbase. Ending an item use records cidnoneedbones and plays the
 * bone cutscene. While text is being spoken, Update turns the player to look down on werew_a1_1
 * and back to look_position on werew_a1_3.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_jack : Interactable_actor {

		public cutscene_director cutscene_bone;

		public override void Start ()
		{
				if (!root.get_event ("cidescapesbase")) {
						gameObject.SetActive (false);
				}
		}

		public override void end_use_item_action ()
		{
				
				
				root.add_event ("cidnoneedbones");
				cutscene_bone.play_cutscene ();
				
				
		}
		
		public override void cant_use_item_action ()
		{
				
				
				base.cant_use_item_action ();
				
		}
		
		
		void Update ()
		{
				if (root.text_manager.talking) {
						if (root.text_manager.get_current_line () == "werew_a1_1") {
								// The look target is a point 10 units below the player, so the
								// player looks down.
								root.player_script.look_at (root.player_script.transform.position + new Vector3 (0, -10, 0));
						}
			
						if (root.text_manager.get_current_line () == "werew_a1_3") {
								root.player_script.look_at (look_position);
						}
				}
				
		}
	
}
