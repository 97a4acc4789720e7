/*
 * Radio next to the gillman. When headphones_off is recorded, the music particles are hidden and
 * the radio is turned off: emission stops, the radio becomes usable and the ambience stops. The
 * start monologue is replaced by a fixed two-line exchange, and ending a use turns the gillman to
 * the side after 2 seconds.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic;

using UnityEngine.UI;

public class Interactable_radio : Interactable_object {

	public Animator gillman_body;
	public ParticleSystem music_part;
	public AudioSource ambience_music;

		public override void Start ()
		{
				base.Start ();
		if(root.get_event("headphones_off")){
				music_part.gameObject.SetActive(false);
			turn_off_radio();
		}
				
				
		}

	public void turn_off_radio(){
		ParticleSystem.EmissionModule em= music_part.emission;
		// EmissionModule is a struct view of the particle system, so setting rate on the local
		// copy still changes the system's emission.
		em.rate=0f;
		can_be_use=true;
		ambience_music.Stop();
	}
	
	public override void use_action ()
		{
				base.use_action ();
		

		}
		
		public override void create_start_monologue (string[] _lines)
		{
				// The radio is buffered as the pending interactable while the fixed conversation
				// plays. The _lines argument is ignored.
				root.buffered_interactable = this;
				List<Talk_item> list = new List<Talk_item> ();

				list.Add (new Talk_item ("radio_grab_1", "talk"));
				list.Add (new Talk_item ("radio_grab_2", "side"));

				root.text_manager.set_conversation (list, true);
		}


		
		public override void end_use_action ()
		{
				Invoke ("return_from_side", 2f);
				base.end_use_action ();
		}
		
		void return_from_side ()
		{
				gillman_body.SetTrigger ("side");
		}

 



	
}
