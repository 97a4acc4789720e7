/*
 * Grabbable towel with grab_id "dish_towe". When it is usable, using it restarts Tito's timer
 * before the base use runs.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_dishtowel : Interactable_object {

	public Interactable_tito tito_script;

		public override void Start ()
		{
				
				grab_id = "dish_towe";
				base.Start ();
		}

		public override void use_action ()
		{
				if (can_be_use) {
						tito_script.restart_timer ();
				}
				base.use_action ();
		}
}
