/*
 * Drum that accepts the lucky cat. Combining swaps the drum for cat_drum, records the event,
 * triggers the manager's money animation and makes the drum the director. continue_script then
 * runs three steps: pan to Tito with diag_cat2, return to the player with diag_cat3, then release
 * input. If the event exists, Start restores the swapped state directly.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;


public class Interactable_drum : Interactable_object, Idirectable {

	public GameObject  cat_drum;
	public GameObject manager_pivot;
	public camera_position pan_tito;

	public Animator manager_anim;
	private const string event_cat ="cid_has_freedrinks";
	int movie_step;
		
		string[] diag_cat = new string[] {"toadman_fcat_1",
		"toadman_fcat_2",
		"toadman_fcat_3",
		"toadman_fcat_4",
		"toadman_fcat_5",
		"toadman_fcat_6",
		"toadman_fcat_7",
		"toadman_fcat_8",
		"toadman_fcat_9",
		"toadman_fcat_10",
		
	};
		
		
		string[] diag_cat2 = new string[] {
		"toadman_fcat_11",
		"toadman_fcat_12",
	};
	
		
		string[] diag_cat3 = new string[] {
		"toadman_fcat_13",
		"toadman_fcat_14",
		"toadman_fcat_15"	
	};

	// Use this for initialization
	public override void Start () {

				combine_id="lucky_cat";

				// diag_cat is the end line of the item use. diag_cat2 and diag_cat3 play later,
				// from continue_script.
				end_use_item_dialog = diag_cat;
				base.Start ();

				if (root.get_event (event_cat)) {
					setup_cat();
					manager_is_happy();
				}

	}

	void manager_is_happy(){
		manager_anim.SetBool("happy",true);
	}

	void setup_cat(){
		cat_drum.SetActive(true);
		// This deactivates the drum itself. The rest of combine_with_items_selected still runs
		// after setup_cat, because deactivating a GameObject does not stop a method already
		// executing.
		gameObject.SetActive(false);

	}


	public override void combine_with_items_selected ()
		{
		setup_cat();
				root.add_event (event_cat); 
				manager_anim.SetTrigger ("money");
				manager_is_happy();
				root.current_cutscene_director = this;
		}

	public void continue_script()
		{
				// movie_step is never reset, so the three steps run once per scene load.
				switch (movie_step) {
				case 0:
						// Scale x of -1 mirrors the manager toward Tito; case 1 turns him back.
						manager_pivot.transform.localScale=new Vector3(-1f,1,1);
						root.main_camera_script.set_target(pan_tito,false);
						root.create_player_monologe(diag_cat2);

						break;
				case 1:
						manager_pivot.transform.localScale=new Vector3(1f,1,1);
						root.main_camera_script.set_target(root.player_script.camera_properties,false);
						root.create_player_monologe(diag_cat3);
					break;
				case 2:
					root.main_camera_script.set_target(root.player_script.camera_properties,false);
					root.current_cutscene_director=null;
					root.Input_blocked=false;
					break;
				}

				movie_step++;
		}
}
