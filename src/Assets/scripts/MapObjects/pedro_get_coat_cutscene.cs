/*
 * Started through start_cutscene, which blocks input, registers this object as director and runs
 * step 1 with five Pedro lines. Step 2 triggers Pedro's "tint" animation, then the player's grab
 * 0.9 s later, under a 2 s timer. Step 3 adds one more line. Step 4 gives "clam_ink" and ends
 * through the base end_cutscene.
 */
using UnityEngine;

public class pedro_get_coat_cutscene : cutscene_director
{
	private talkable_actor_default_bh pedro;
	
	public pedro_get_coat_cutscene ()
	{
	}
	
	public talkable_actor_default_bh Pedro {
		get {
			return this.pedro;
		}
		set {
			pedro = value;
		}
	}
	
	// Use this for initialization
	public override void Start ()
	{
		// Start does not call base.Start. Pedro comes from the same object and can be replaced
		// through the Pedro property.
		pedro = GetComponent<talkable_actor_default_bh> ();
	}
	
	public void start_cutscene ()
	{
		step_indx = 1;
		root.Input_blocked = true;
		root.current_cutscene_director = this;
		continue_script ();
	}
	
	public override void check_script (int _step = 1)
	{
		switch (_step) {
		case 1:
			list_talk.Add (new Talk_item ("pedro_item_coat_1", "talk", true, 5f));
			list_talk.Add (new Talk_item ("pedro_item_coat_2", "talk", true, 5f));
			list_talk.Add (new Talk_item ("pedro_item_coat_3", "talk", true, 5f));
			list_talk.Add (new Talk_item ("pedro_item_coat_4", "talk", true, 5f));
			list_talk.Add (new Talk_item ("pedro_item_coat_5", "talk", true, 5f));
			set_conversation (list_talk, true);
			list_talk.Clear ();
			break;
		case 2:
			give_ink ();
			// cid_give runs 0.9 s after the tint trigger and chains end_grab after
			// TIME_CID_GRAB_ANIMATION_TIME, all within the 2 s timer.
			Invoke("cid_give",0.9f);
			set_timer (2f);
			break;
			
		case 3:
			list_talk.Add (new Talk_item ("pedro_item_coat_6", "talk", true, 5f));
			set_conversation (list_talk, true);
			break;
		case 4:
			root.add_item("clam_ink", 1, true);
			end_cutscene();
			break;
		}
		
		step_indx++;
	}
	
	private void give_ink ()
	{
		pedro.body.SetTrigger("tint");
	}
	
	private void cid_give ()
	{
		root.player_script.animate("grab");
		Invoke("cid_end_give",constNames.TIME_CID_GRAB_ANIMATION_TIME);
	}
	
	private void cid_end_give ()
	{
		root.player_script.animate("end_grab");
	}
	
	public override void end_cutscene ()
	{
		base.end_cutscene ();
	}
}
