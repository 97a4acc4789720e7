/*
 * Drink served by Tito and configured by set_drink from a dialogue key. Talking or using starts a
 * three-step scene. Step 1 plays the drink animation and hides the player. Step 2 hands over a
 * diamond if the drink is flagged, shows the player and says the end line. Step 3 releases input,
 * triggers Tito's give animation and deactivates the drink.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;


public class Interactable_drink : Interactable_object,Idirectable {

	public Animator drink_anim;
	public Animator tito_anim;

		bool get_diamond;
		public override void Start ()
		{
				
				base.Start ();
				
				
		}


		public override void talk_action ()
		{
				start_cutscene ();

		}
		
		public override void use_action ()
		{
				start_cutscene ();
		}


		void start_cutscene(){
				// continue_script increments movie_step before the switch, so the first call lands
				// on case 1.
				movie_step =0;
				root.Input_blocked=true;
				root.current_cutscene_director=this;
				continue_script();
		}

		private int movie_step;

		
		public void continue_script ()
		{
		
				movie_step++;
		
				switch (movie_step) {
				case 1:
						drink_anim.SetTrigger ("go");
						current_user.hide_body ();
						break;
				case 2:
						if (get_diamond) {
								// The flag is cleared so this drink gives its diamond once.
								get_diamond = false;
								root.add_item ("diamond", 1, true);
						// After the add, holding 3 or more diamonds records out_of_dimonds. For
						// example, a third vodka diamond sets the event.
						if(root.get_item("diamond")!=null &&  root.get_item("diamond").quantity >=3){
							root.add_event("out_of_dimonds");
						}
						}
		
						current_user.show_body ();
						create_player_monologe (end_use_dialog);
						
						break;
			case 3:
				end_movie();
	
		
								
								
				break;
		}
		
}

		void end_movie ()
		{
				root.current_cutscene_director=null;
				root.Input_blocked = false;
		tito_anim.SetTrigger("give");
		// The drink disappears once the scene ends, so each served drink is consumed one time.
		this.gameObject.SetActive(false);
				
		}

		/// <summary>
		/// Only tito_b3_1 uses _diamonds. Any other title, or an unknown one, leaves get_diamond
		/// unchanged.
		/// </summary>
		public void set_drink(string _title,bool _diamonds){
				switch(_title){				
				case "tito_b1_1":
						display_name="grag_tequila";
						look_dialog = new string[]{"grag_tequila_exam"};
						end_use_dialog = new string[]{"grag_tequila_notalk"};
					break;
				case "tito_b2_1":
						display_name="penguin_rum";
						look_dialog = new string[]{"penguin_rum_exam"};
						end_use_dialog = new string[]{"penguin_rum_notalk"};
					break;
				case "tito_b3_1":
						display_name="diam_vodka";
						look_dialog = new string[]{"diam_vodka_exam"};
						end_use_dialog = new string[]{"diam_vodka_grab_2"};
						get_diamond=_diamonds;
					break;
				case "tito_b4_1":
					
						display_name="evil_goo";
						look_dialog = new string[]{"evil_goo_exam"};
						end_use_dialog = new string[]{"evil_goo_notalk"};
					break;
				case "tito_b5_1":
						display_name="bad_juju";
						look_dialog = new string[]{"bad_juju_exam"};
						end_use_dialog = new string[]{"bad_juju_notalk"};
					break;
				case "tito_b6_1":
						display_name="cucamonga";
						look_dialog = new string[]{"cucamonga_exam"};
						end_use_dialog = new string[]{"cucamonga_notalk"};
					break;
	
				}
		}

		
}
