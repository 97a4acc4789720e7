/*
 * Tree that drops its coconut once. The first grab plays the animation, records event_coconut,
 * shows the coconut after 0.6 seconds and enables its hole 0.5 seconds after that. Later grabs
 * only animate and reuse the refusal line. When the event already exists, Start shows the coconut
 * directly with its animator off.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_cocotree : Interactable_object {
	string event_coconut="event_coconut";
	public GameObject coco;
	public HoleNodeGrid coco_hole;
	public AudioClip sfx_hit;
		// Use this for initialization
		public override void Start ()
		{
		 
				if (root.get_event (event_coconut)) {
						// The animator is disabled and the sprite enabled so the coconut appears
						// at its resting state instead of replaying the fall.
						coco.GetComponent<Animator> ().enabled = false;
						coco.GetComponent<SpriteRenderer> ().enabled=true;
						coco_apear ();
				}
				
		}

		
		public override void grab_item ()
		{
				music_manager.play_sound (sfx_hit, transform.position);
				if (!root.get_event (event_coconut)) {

						Invoke ("coco_apear", 0.6f);
						GetComponent<Animator> ().SetTrigger ("go");
						root.add_event (event_coconut);
				} else {
						GetComponent<Animator> ().SetTrigger ("go");
						// Repeat grabs end with the cant-use line instead of the normal grab line.
						end_use_dialog = cant_use_dialog;
				}
				
				
		}

		void coco_apear(){
				coco.SetActive (true);
				Invoke ("coco_hole_activate", 0.5f);
		}

		void coco_hole_activate(){
			coco_hole.setactive(true);
		}
	

	public override void end_use_action ()
	{
		// The base end_use_action runs 1 second later, through delayed_complete_use_action.
		Invoke("delayed_complete_use_action",1f);
	}

		void delayed_complete_use_action ()
		{

				base.end_use_action ();
		}
}
