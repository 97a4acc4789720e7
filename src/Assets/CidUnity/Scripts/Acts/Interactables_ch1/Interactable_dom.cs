/*
 * Actor shown only in act2. After cidwindice, talking switches to the secondary dialog tree. While
 * Frank is active, items given to this actor are handed to Frank, with the player set as Frank's
 * current user.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_dom : Interactable_actor {

		public Dialog_tree secondary_dialog_tree;
		public Interactable_frank frank_script;
		// Use this for initialization
		public override void Start ()
		{
				if (!root.get_event ("act2")) {
						gameObject.SetActive (false);
				}
		}

		public override void special_mouseenter_function ()
		{
		}

		public override void talk_action ()
		{
				if (root.get_event ("cidwindice")) {
						// The swap stays for the rest of the object's life, since nothing switches
						// dialog_tree back.
						dialog_tree = secondary_dialog_tree;
				}
				base.talk_action ();
		}


		public override void use_with_item_selected ()
		{
				if (frank_script.gameObject.activeSelf) {
						frank_script.current_user = root.player_script;
						frank_script.use_with_item_selected ();
				} else {
						base.use_with_item_selected ();
				}
				
		}
	
}
