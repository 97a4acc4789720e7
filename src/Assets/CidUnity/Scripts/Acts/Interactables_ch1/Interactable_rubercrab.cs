/*
 * Crab whose look records crabruber. Once that event exists, hovering renames it, changes its look
 * line and makes it usable.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_rubercrab : Interactable_object {
	private string event_look = "crabruber";
		// Use this for initialization
		public override void Start ()
		{
				
				grab_id="crab";
				base.Start ();

				look_event = event_look;
		}

		void set_rubercrab(){
				display_name = "crab";
				look_dialog= new string[]{"crab_exam_b"};
				can_be_use=true;
		}

		public override void special_mouseenter_function ()
		{
				if (root.get_event (event_look)) {
						set_rubercrab ();
				}
		}
}
