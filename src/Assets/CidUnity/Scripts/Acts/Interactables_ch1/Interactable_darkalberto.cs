/*
 * Actor whose look pivot faces the player each frame by flipping the sign of its x scale. Updates
 * are skipped while a cutscene director is active.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;


public class Interactable_darkalberto : Interactable_actor {

		public GameObject dark_body_look;
		public override void Start ()
		{
				
				base.Start ();
				
		}
		void Update ()
		{
		 
				if (root.current_cutscene_director != null) {
						return;
				}

				// Player left of the pivot gives scale (1,1,1). Player at or right of it gives
				// (-1,1,1).
				if (root.player_script.transform.position.x < dark_body_look.transform.position.x) {
					look_left ();
				} else {
					look_rigth ();
				}
		 
		}

		public void look_rigth ()
		{
				this.dark_body_look.transform.localScale = new Vector3 (-1, 1, 1);
		}
		
		public void look_left ()
		{
				this.dark_body_look.transform.localScale = new Vector3 (1, 1, 1);
		}
}
