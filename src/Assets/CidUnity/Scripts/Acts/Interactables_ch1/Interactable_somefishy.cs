/*
 * River spot present only in act2. Talking before Domingo is out runs a scripted scene: a line,
 * then Domingo appears, a line after 0.3 seconds, an animation, and 1.5 seconds later the piranha
 * scales with a final line, then input is released. Once the event exists, Start shows Domingo
 * directly and talking goes to the base action.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_somefishy : Interactable_object, Idirectable {
		public GameObject part;
		public GameObject domingo;
		public GameObject river;
		public Animator dom_anim;
		bool domingo_out;
		int  script_part;
		
		// Use this for initialization
		public override void Start ()
		{
				if (!root.get_event ("act2")) {
						gameObject.SetActive (false);
				}
				if (root.get_event ("domingooutriver")) {
						domingo_appears ();
				}
		}
		
		public override void talk_action ()
		{
				if (!domingo_out) {
						
						root.Input_blocked = true;
						root.current_cutscene_director = this;
						continue_script ();
				} else {
						base.talk_action ();
				}
		}

		void domingo_appears ()
		{
				part.SetActive (false);
				river.SetActive (false);
				domingo.SetActive (true);
				domingo_out = true;
				display_name = "domingo_river";
				cant_use_dialog = new string[]{
			"domingo_river_nograb"
		};
				look_dialog = new string[]{
			"domingo_river_exam_1",
			"domingo_river_exam_2"
		};

		}

		public void continue_script ()
		{
				// The event is recorded on every step, so a scene left after its first step still
				// counts as done on the next load.
				root.add_event ("domingooutriver");
			switch (script_part) {
			case 0:
				create_player_monologe (new string[]{"something_fishy_talk_1"});
				break;
			case 1:
					domingo_appears ();
					// Steps 1 and 3 continue themselves on a timer. Steps 0, 2 and 4 end with a
					// monologue, and step 5 releases input.
					Invoke ("continue_script", 0.3f);
				break;
			case 2:
					create_player_monologe (new string[]{"something_fishy_talk_2"});
				break;
			case 3:
					dom_anim.SetTrigger ("go");
					Invoke ("continue_script", 1.5f);
				break;
			case 4:
				root.add_item ("piranha_scales",1,true);
					create_player_monologe (new string[]{"something_fishy_talk_3"});

				break;
			case 5:				
				root.current_cutscene_director = null;
						root.Input_blocked = false;
				break;
			}
			script_part++;
		}
}
