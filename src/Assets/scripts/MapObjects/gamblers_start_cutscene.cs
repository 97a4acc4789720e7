using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Dice-game scene with Frank. play_cutscene starts at step 1 on the first play, recording
/// "diceshortevent", and at step 2 on later plays. It saves root's hotspots, leaves only my_hotspot
/// active and shows the table. Steps 1-6 are the intro: the sausage lines, receiving the dice, then
/// Frank throwing and seeking on two-second timers. Steps 7-9 are a player throw and its lines,
/// after which the table is hidden and the hotspots restored. Steps 100-105 are a longer path: a
/// throw, Frank upset and firing, more lines, the player taking the sausage, and finally handing
/// over the gold.
/// </summary>
public class gamblers_start_cutscene : cutscene_director
{		
	public Animator frank_anim;
	public GameObject table;
	public GameObject cid_dice;
	public GameObject sausage;
	public Interactable_object gold_script;
	
	public Hotspot_fade_in_and_out my_hotspot;
	
	private List<Hotspot_fade_in_and_out> hotspot_list;
	/// <summary>
	/// Marks that the intro lines have already played once.
	/// </summary>
	private string event_short = "diceshortevent";
	
	public gamblers_start_cutscene ()
	{
		
	}
	
	public override void Start ()
	{
		
	}
	
	public override void play_cutscene ()
	{	
		if (!root.get_event(event_short))
		{
			root.add_event(event_short);
			step_indx = 1;
		}
		else
		{
			step_indx = 2;
		}
		
		// The copy is taken before Clear empties root's list. reset_hotspots later rebuilds root's
		// list from this copy.
		hotspot_list = new List<Hotspot_fade_in_and_out>(root.hotspot_list);
		root.hotspot_list.Clear();
		root.hotspot_list.Add(my_hotspot);
		
		
		table.SetActive(true);	
		base.play_cutscene ();
	}
	
	public override void check_script (int _step = 1)
	{
		
		switch (_step)
		{	
			case 1:
				list_talk.Add(new Talk_item("gamblers_sausage_1", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sausage_2", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sausage_3", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sausage_4", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sausage_5", "talk", true, 5f));
				set_conversation(list_talk, true);
				list_talk.Clear();
				break;
			
			case 2:
				// Step 2 is also the entry step on later plays, so this add_item call runs again
				// on each of them.
				root.add_item("dice", 1, true);
				list_talk.Add(new Talk_item("gamblers_sausage_6", "talk", true, 5f));
				set_conversation(list_talk, true);
				list_talk.Clear();
				break;
			
			case 3:
				frank_anim.SetTrigger("dice_throw");
				set_timer(2f);
				break;
			
			case 4:
				list_talk.Add(new Talk_item("gamblers_sausage_8", "talk", true, 5f));
				set_conversation(list_talk, true);
				list_talk.Clear();
				break;
			
			case 5:
				frank_anim.SetTrigger("dice_seek");
				set_timer(2f);
				break;
			
			case 6:
				end_cutscene ();
				break;
			
			case 7:
				//cid throws
				cid_throws ();
				set_timer(2f);
				break;
			
			case 8:
				list_talk.Add(new Talk_item("gamblers_dice_1", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_dice_2", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_dice_3", "talk", true, 5f));
				set_conversation(list_talk, true);
				list_talk.Clear();
				break;
			
			case 9:
				table.SetActive(false);
				reset_hotspots();
				end_cutscene();
				break;
			
			case 100:
				//cid throws
				cid_throws ();
				set_timer(2f);
				break;
			
			case 101:
				// Frank's "upset" Animator integer is set to 2.
				frank_anim.SetInteger("upset", 2);
				list_talk.Add(new Talk_item("gamblers_sugar_1", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sugar_2", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sugar_3", "talk", true, 5f));
				set_conversation(list_talk, true);
				list_talk.Clear();
				break;
			
			case 102:
				frank_anim.SetTrigger("fire");
				set_timer(1f);
				break;
			
			case 103:
				list_talk.Add(new Talk_item("gamblers_sugar_4", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sugar_5", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sugar_6", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sugar_7", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sugar_8", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sugar_9", "talk", true, 5f));
				list_talk.Add(new Talk_item("gamblers_sugar_10", "talk", true, 5f));
				set_conversation(list_talk, true);
				
				list_talk.Clear();
				break;
			
			case 104:
				// cid_grabs starts 0.1 s later: grab, then end_grab after
				// TIME_CID_GRAB_ANIMATION_TIME, with the sausage taken at 0.5 s. The 1.2 s timer
				// paces step 105.
				Invoke("cid_grabs", 0.1f);
				set_timer(1.2f);
				break;
			
			case 105:
				// This step disables the cutscene object and takes the die back. It then makes the
				// gold usable and queues a grab on it for the player. Finally it clears the
				// director directly instead of calling end_cutscene.
				gameObject.SetActive(false);
				root.add_event("cidwindice");
				root.remove_item("dice", 1);
				table.SetActive(false);
				gold_script.can_be_use = true;
				root.player_script.clean_character_actions();
				root.player_script.ai_action("grab", gold_script);
				root.current_cutscene_director = null;
				reset_hotspots();
				break;
		} 
		
		step_indx ++;
	}
	
	void cid_grabs ()
	{
		root.player_script.clean_character_actions();
		root.player_script.animate("grab");
		Invoke ("cid_end_grab",constNames.TIME_CID_GRAB_ANIMATION_TIME);
		Invoke ("sausage_disapear",0.5f);
	}
	
	void cid_end_grab ()
	{
		root.player_script.animate("end_grab");
	}
	
	void sausage_disapear ()
	{
		root.add_item("sausage", 1, true);
		sausage.SetActive(false);
	}
	
	void cid_throws ()
	{
		root.player_script.clean_character_actions();
		root.player_script.animate("grab");
		// The die object appears 0.5 s into the grab animation, together with end_grab.
		Invoke ("dice",0.5f);
	}
	
	void dice ()
	{
		cid_dice.SetActive(true);
		root.player_script.animate("end_grab");
	}
	
	void reset_hotspots ()
	{
		// Builds a new list from the saved copy, so root's list and the copy do not share one
		// instance.
		root.hotspot_list = new List<Hotspot_fade_in_and_out>(hotspot_list);
	}
}
