/*
 * Runs item hand-ins for this actor. Before "cidknowcafe" is set, only "lot_of_money" is checked;
 * after it, any of five items is checked. use_item_action picks the dialog lines and records one
 * event per ingredient. end_use_item_action then looks at all four ingredient events. Once every
 * one is set, it plays a scripted conversation and adds "cafe_muerte" in place of the base ending.
 */
using System.Collections.Generic;
using UnityEngine;

public class Interactable_actor_giovani : Interactable_actor {

	public SpriteRenderer sp_item;
	public Sprite spr_cafe;
	public giovani_anim_script anim_script;

	/// <summary>
	/// Items checked once "cidknowcafe" is set; only the first one is checked before that event.
	/// </summary>
	string[] combine_array = new string[] { "lot_of_money", "piranha_scales", "anti_guil_pills", "tomatoe", "paper_boat" };

	/// <summary>
	/// Records "cidpaygio" on every completed item use, whatever the item was, before the base
	/// completion runs.
	/// </summary>
	public override void complete_use_item_action(){
		root.add_event ("cidpaygio");
		base.complete_use_item_action ();
	}
	public override void use_with_item_selected(){
		if (root.get_event ("cidknowcafe")){
			check_combinations (combine_array);
		}else{
			check_combination ("lot_of_money");
		}
	}
	public override void use_item_action(){	
		start_use_item_dialog = new string[] { "giovact2_give_item" };
		// Each ingredient case keeps the shared start line and sets its own end lines and event.
		// Any other item string, such as "lot_of_money", falls to default.
		switch (Last_string_item_combine) {
		case "piranha_scales":
			end_use_item_dialog = new string[] { "giovact2_scales","cafe_muerte_desc_2" };
			root.add_event ("cidgivefishscales");
			break;
		case "anti_guil_pills":
			end_use_item_dialog = new string[] { "giovact2_pills","cafe_muerte_desc_2" };
			root.add_event ("cidgivepillsag");
			break;
		case "tomatoe":
			end_use_item_dialog = new string[] { "giovact2_tomato" };
			root.add_event ("cidgivetomato");
			break;
		case "paper_boat":
			end_use_item_dialog = new string[] { "giovact2_ship" };
			root.add_event ("cidgivehat");
			break;
		default:
			start_use_item_dialog = new string[] { "gio_money_1","gio_money_2","gio_money_3" };
			end_use_item_dialog = new string[] { "gio_money_4","gio_money_5","gio_money_6","gio_money_7","gio_money_8" };
			root.add_item ("few_gold_coins", 1);

			break;
		}

		base.use_item_action ();
	}

	public override void end_use_item_action(){
		// Example: scales, pills and tomato were given earlier and the boat is given now. All four
		// events are then set, so this branch runs and the base ending is skipped.
		if (check_completes_cafe ()) {
			anim_script.set_grab ();
			sp_item.sprite = spr_cafe;
			List<Talk_item> _items = new List<Talk_item> ();

			// Opens with the first end line of the item just given, so that dialog array needs at
			// least one entry.
			_items.Add (new Talk_item(end_use_item_dialog[0], "talk", true, 5f));
			_items.Add (new Talk_item("giovact2_cafecomplete_1", "talk", true, 5f));
			_items.Add (new Talk_item(root.lookup_for_actor("giovact2_cafecomplete_1"), "none", "cafe", true, 3.2f));
			_items.Add (new Talk_item("giovact2_cafecomplete_2", "drink", true, 5f));
			_items.Add (new Talk_item("cafe_muerte_desc_2", "talk", true, 5f));
			_items.Add (new Talk_item("giovact2_cafecomplete_3", "talk", true, 5f));
			_items.Add (new Talk_item("giovact2_cafecomplete_4", "talk", true, 5f));
			_items.Add (new Talk_item("giovact2_cafecomplete_5", "talk", true, 5f));
			_items.Add (new Talk_item("giovact2_cafecomplete_6", "talk", true, 5f));


			root.text_manager.set_conversation (_items);

			root.add_item ("cafe_muerte", 1);

			root.add_event ("cidcompcafe");
		} else {
			base.end_use_item_action ();
		}
		
	}
	/// <summary>
	/// True only when all four ingredient events are set; "cidpaygio" and the money hand-in play no
	/// part.
	/// </summary>
	bool check_completes_cafe(){
		if (root.get_event ("cidgivefishscales")
			&& root.get_event ("cidgivehat")
			&& root.get_event ("cidgivetomato")
			&& root.get_event ("cidgivepillsag")
		) {
		
			return true;
		}
		return false;
	}
}
