using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives tito's habit of looking behind him. While he may look and the glass is inactive, a timer
/// turns him away after 5 seconds, back after 3 more, and so on. The dish towel is usable only
/// while he looks away. Talking stops the cycle until no dialog tree is active.
/// </summary>
public class Interactable_tito : Interactable_actor 
{
	public Animator tito_anim;
	public Interactable_dishtowel towel_script;
	public GameObject glass;

	private bool can_look_behind = true;
	private bool looking_behind = false;
	private float time_look_behind = 5f;
	private float time_looking_behind = 3f;
	private float cont_look_behind;
	
	private string[] diag_few_gold = new string[]{"tito_item_fewgoldcoins"};
	
	public override void Start ()
	{
		base.Start ();
	}
	
	public override void talk_action()
	{
		can_look_behind = false;
		change_look (false);
		base.talk_action();
	}

	public void end_talk()
	{
		can_look_behind = true;
	}
	
	
	private void Update()
	{
		// Example: cont_look_behind passes 5, change_look(true) resets it to 0, then after 3 more
		// seconds change_look(false) turns him back.
		if (can_look_behind && !glass.activeSelf) 
		{
			cont_look_behind += Time.deltaTime;
			if (!looking_behind) 
			{
				if(cont_look_behind >= time_look_behind)
				{
					change_look(true);
				}
			}else
			{
				if(cont_look_behind >= time_looking_behind)
				{
					change_look (false);
				}
			}
		}else
		{
			// Once no dialog tree is open, end_talk allows looking behind again.
			if(root.current_dialog_tree == null)
			{
				end_talk ();
			}
		}
	}
	
	public void restart_timer()
	{
		cont_look_behind = 0f;
	}
	
	private void change_look(bool _b)
	{
		looking_behind = _b;
		cont_look_behind = 0f;
		tito_anim.SetBool ("look", _b);
		// The towel can only be used while tito is looking away.
		towel_script.can_be_use = _b;
	}
	
	public override void cant_use_item_action ()
	{
		if (Last_string_item_combine == "few_gold_coins") 
		{
			change_look(false);
			create_player_monologe (diag_few_gold, null);
		} else 
		{
			base.cant_use_item_action ();
		}
	}
}
