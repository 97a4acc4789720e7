/*
 * Fly actor that exists only in act2 before the chapter-two end movie. Using an item on it makes
 * it fall in love: this records flyinlove, emits 50 spore particles and plays a sound. After that,
 * grabbing succeeds through the base action; before that, grabbing only plays refusal lines. While
 * in love, Update turns turn_go to face the player.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_betsy : Interactable_actor {

	public GameObject turn_go;
	public AudioClip sfx_spores;
	public ParticleSystem part_spores;

	bool is_inlove;
		// Use this for initialization
		public override void Start ()
		{
				can_be_use = true;
			  
				// The fly is hidden when act2 is missing or the end movie has already played.
				// base.Start still runs afterwards.
				if (!root.get_event ("act2")||root.get_event ("ch2_end_movie")) {
						gameObject.SetActive (false);
				}
				if (root.get_event ("flyinlove")) {
						inlove ();
				}
				
				base.Start ();
		}

		public override void special_mouseenter_function ()
		{
				if (root.get_event ("betsy_intro_1")) {
						display_name = "ugly_fly_name";
				}
		}
		
		void inlove ()
		{
				is_inlove = true;
		}
		
		public override void complete_use_item_action ()
		{
				inlove ();
				root.add_event ("flyinlove"); 
				current_user.animate ("end_grab");
			    part_spores.Emit (50);
				music_manager.play_sound (sfx_spores);
		}

		public override void complete_use_action ()
		{
				// Only the in-love state reaches base.complete_use_action. Otherwise the two
				// refusal lines play through animate_end_use.
				if (is_inlove) {
						end_use_dialog= new string[]{"ugly_fly_grab"};
						base.complete_use_action ();
				} else {
						end_use_dialog= new string[]{"ugly_fly_nograb",
						"ugly_fly_nograb_2"};
						animate_end_use();
				}
				
				
		}
		
		void Update ()
		{
				if (is_inlove) {
						// facing is -1 when the player is right of turn_go. Abs keeps the sprite
						// width and only the sign of the x scale flips.
						float facing = (turn_go.transform.position.x < root.player_script.transform.position.x) ? -1 : 1;
						turn_go.transform.localScale = new Vector3 (facing * Mathf.Abs (turn_go.transform.localScale.x), turn_go.transform.localScale.y, turn_go.transform.localScale.z);
				}
		}
}
