/*
 * Gambler actor present only in act2 until cidwindice. It accepts the sausage. Completing the use
 * shows the sausage, and ending it plays start_cutscene. Wrong items get tongue, lizard or generic
 * wrong-bet lines.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_frank : Interactable_actor {

		public string[] cant_use_lizard;
		string[] cant_use_tongue = new string[]{
		"gamblers_lizard_2",
		"gamblers_lizard_3",
		"gamblers_c_14"
		,
	};

		public string[] wrong_bet;
		public GameObject sausage;
		public cutscene_director start_cutscene;

		public override void Start ()
		{
				if (!root.get_event ("act2")) {
						gameObject.SetActive (false);

				}
				if (root.get_event ("cidwindice")) {
						gameObject.SetActive (false);
				}
				// combine_id is set even when one of the checks above has deactivated the object.
				combine_id = "sausage";
				
		}

		public override void end_use_item_action ()
		{ 
				
				// The base end_use_item_action is replaced entirely; the cutscene takes over from
				// here.
				start_cutscene.play_cutscene ();

		}


		public override void cant_use_item_action ()
		{
				// Two tongue items share one set of lines and two lizard tails share another.
				// Anything else gets wrong_bet.
				if (Last_string_item_combine == "tongue_sandwitch" || Last_string_item_combine == "llama_tongue") {


						create_player_monologe (cant_use_tongue);
				} else if (Last_string_item_combine == "green_lizard_tail" || Last_string_item_combine == "purple_lizz_tail") {
						create_player_monologe (cant_use_lizard);
				} else {
						create_player_monologe (wrong_bet);
				}
				
		}

		
		public override void complete_use_item_action ()
		{
				sausage.SetActive (true);
				base.complete_use_item_action ();
		}


}
