/*
 * Bone-throw scene driven one step per check_script call. The werewolf turns happy, a flying bone
 * appears and the player is hidden. After five lines, the bone launches and the werewolf walks to
 * step1. The bone then hides, the player reappears, and the werewolf turns lizard and walks to
 * step2 as director target. A drop animation and four more lines follow, and finally the happy
 * flag clears and the scene ends.
 */
using UnityEngine;

public class werewolf_bone_cutscene : cutscene_director
{
	public Game_Character were_char;
	public Animator flybone;
	
	public werewolf_bone_cutscene ()
	{
		
	}
	
	/// <summary>
	/// The empty override leaves base.Start uncalled.
	/// </summary>
	public override void Start ()
	{
		
	}
	
	public override void check_script (int _step = 1)
	{
		
		
		switch (_step)
		{	
			case 1:
				were_char.body.SetBool("happy", true);
				set_timer(1f);
				flybone.gameObject.SetActive(true);
				root.player_script.hide_body();
				break;
			
			case 2:
				// Here the list is cleared before filling rather than after set_conversation, so
				// any earlier entries are dropped.
				list_talk.Clear();
				list_talk.Add(new Talk_item("were_bone_1", "talk", true, 5f));
				list_talk.Add(new Talk_item("were_bone_2", "talk", true, 5f));
				list_talk.Add(new Talk_item("were_bone_3", "talk", true, 5f));
				list_talk.Add(new Talk_item("were_bone_4", "talk", true, 5f));
				list_talk.Add(new Talk_item("were_bone_5", "talk", true, 5f));
				set_conversation(list_talk, true);
				break;
			
			case 3:
				flybone.SetTrigger("go");
				were_char.walk_to(step1, false);
				set_timer(2f);
				break;
			
			case 4:
				flybone.gameObject.SetActive(false);
				root.player_script.show_body();
				were_char.body.SetBool("lizard", true);
				// Unlike step 3, which uses a 2 s timer, this walk sets the werewolf as director
				// target and starts no timer.
				were_char.set_as_director_target();
				were_char.walk_to(step2, false);
				break;
			
			case 5:
				were_char.body.SetTrigger("drop");
				set_timer(2f);
				break;
			
			case 6:
				list_talk.Clear();
				list_talk.Add(new Talk_item("were_bone2_1", "talk", true, 5f));
				list_talk.Add(new Talk_item("were_bone2_2", "talk", true, 5f));
				list_talk.Add(new Talk_item("were_bone2_3", "talk", true, 5f));
				list_talk.Add(new Talk_item("were_bone2_4", "talk", true, 5f));
				set_conversation(list_talk, true);
				break;
			
			case 7:
				// Resets the "happy" flag set in step 1 before the scene ends.
				were_char.body.SetBool("happy", false);
				end_cutscene();
				break;
		}
		
		step_indx ++;
	}
}
