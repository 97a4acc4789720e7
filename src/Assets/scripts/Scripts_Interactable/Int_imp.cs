/*
 * Handles the imp, whose item handling changes once the card has been shown. Before the "impcard"
 * event, items go through base handling; combining the card sets the event and queues the ID
 * dialog. After the event, only the four cookie items match. Each match removes one cookie and
 * passes its name to the imp's dialog tree. For the card, end_use_item_action makes this object
 * the cutscene director. continue_script then plays the hand-over, and end_id_animation resets the
 * animator and resumes the conversation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Int_imp : Interactable_actor, Idirectable
{
	public Animator imp_anim;
	
	private string[] diag_examc = new string[]{"imp_scout_exam_c_1","imp_scout_exam_c_2","imp_scout_exam_c_3"};
	private string[] diag_card = new string[]{"imp_ID_1","imp_ID_2","imp_ID_3","imp_ID_4","imp_ID_5","imp_ID_6","imp_ID_7","imp_ID_8","imp_ID_9","imp_ID_10","imp_ID_11","imp_ID_12"};
	private string[] diag_change = new string[]{"imp_changecoockie_1","imp_changecoockie_2","imp_changecoockie_3","imp_changecoockie_4"};
	private string[] array_combinations = new string[]{"coockie_vanil","coockie_pist","coockie_choc","coockie_blue"};
	
	public override void Start()
	{
		base.Start ();
		combine_id = "card";
	}
	
	
	public override void special_mouseenter_function ()
	{
		//canvi de nom despres de parlar
		if(root.get_event("imp_intro_1")){
			display_name = "imp_scout_name";
			// Overwrites the first entry of the existing look_dialog array in place rather than
			// assigning a new array.
			look_dialog [0] = "imp_scout_exam_b";
		}
		if (root.get_event ("cassspomasdopmasd")) 
		{
			look_dialog = diag_examc;
		}
	}
	
	public override void use_with_item_selected ()
	{
		if (!root.get_event ("impcard")) {
			base.use_with_item_selected ();
		} else {
			// Once the card has been shown, only the cookie names in array_combinations are
			// accepted, with a quantity of 1.
			check_combinations (array_combinations, 1);	
		}
	}
	
	public override void use_item_action ()
	{
		base.use_item_action ();
		if (Last_string_item_combine == "card")
		{
			imp_anim.SetBool("give", true);
			imp_anim.SetBool("id", true);
		}
	}
	
	public override void end_use_item_action ()
	{
		if (Last_string_item_combine == "card") 
		{
			root.current_cutscene_director = this;
		}
		// The director is set before the base call, so the cutscene hook is in place when base
		// handling finishes.
		base.end_use_item_action ();
	}
	
	
	public void continue_script()
	{
		root.current_cutscene_director = null;
		current_user.clean_character_actions();
		animate_use();
		// After 0.5 seconds, end_id_animation clears the give and id flags and continues the
		// dialog tree with the item name.
		Invoke ("end_id_animation", 0.5f);
	}
	
	private void end_id_animation()
	{
		animate_end_use();
		imp_anim.SetBool("give", false);
		imp_anim.SetBool("id", false);
		((imp_DialogTree)dialog_tree).set_coockie (Last_string_item_combine);
		dialog_tree.continue_conversation ();
	}
	
	private void release_input_blocked()
	{
	}
	
	public override void combine_with_items_selected ()
	{
		end_use_item_dialog = null;
		if (Last_string_item_combine == "card")
		{
			end_use_item_dialog = diag_card;
			root.add_event("impcard");
		}else 
		{
			end_use_item_dialog = diag_change;
			// Takes one of the chosen cookie from the inventory and tells the dialog tree which
			// flavour was given.
			root.remove_item(Last_string_item_combine, 1);
			((imp_DialogTree)dialog_tree).set_coockie (Last_string_item_combine);
		}
	}
	
	public override void cant_use_item_action ()
	{
		if (Last_string_item_combine == "diamond" || Last_string_item_combine == "few_gold_coins") 
		{
			create_player_monologe(new string[]{"imp_money_1"},null);
		}else if (root.get_event("impcard") && Last_string_item_combine == "card")
		{
			create_player_monologe(new string[]{"show_id_second_time_1","show_id_second_time_2","show_id_second_time_3"},null);
		}else 
		{
			base.cant_use_item_action ();
		}
	}
}
