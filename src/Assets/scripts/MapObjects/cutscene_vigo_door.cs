/*
 * Door cutscene that prepares itself only after the "act2" event. Step 1 shows the actors, places
 * and turns the player, and chains a grab animation into a spoken comment. Step 2 starts Vigo's
 * animation, switches to the loaded theme and plays nine lines. Step 3 releases the director and
 * opens the choice dialog, whose end_conversation calls back here. Step 4 loads the hall scene
 * with prevent_music_change set, and cutscene_vigo_hall turns that flag off again on its first
 * step. Each time, list_talk is filled, passed to set_conversation and then cleared.
 */
using UnityEngine;

public class cutscene_vigo_door : cutscene_director
{	
	public GameObject[] movie_actors_enabler;
	public GameObject[] movie_actors_disabler;
	public Animator vigo_anim;
	public Dialog_tree dialog_cutscene;
	private AudioClip vigo_theme;
		
	public cutscene_vigo_door ()
	{

	}
	
	public override void Start ()
	{
		if (root.get_event("act2"))
		{
			// The theme is loaded only under act2, and step 2 depends on it.
			vigo_theme = Resources.Load<AudioClip>("music_basement");
			base.Start ();
		}
	}
	
	private void enable_all_actors ()
	{
		foreach (GameObject actor in movie_actors_enabler)
		{
			actor.SetActive(true);
		}
	}
	
	private void disable_actors ()
	{
		if (movie_actors_disabler == null)
			return;
		
		if (movie_actors_disabler.Length == 0)
			return;
		
		foreach (GameObject actor in movie_actors_disabler)
		{
			actor.SetActive(false);
		}
	}
	
	public override void check_script (int _step = 1)
	{
		
		
		switch (_step)
		{	
			case 1:
				enable_all_actors ();
				root.player_script.transform.position = step1.transform.position;
				root.player_script.copy_direction(step1);
				animate_cid_test_door();
				break;
			
			case 2:
				vigo_anim.SetTrigger("go");
				
				music_manager.play_music(vigo_theme, true);
				
				list_talk.Add(new Talk_item("cid_vigo_front_2", "talk", true, 5f));
				list_talk.Add(new Talk_item("cid_vigo_front_3", "talk", true, 5f));
				list_talk.Add(new Talk_item("cid_vigo_front_4", "talk", true, 5f));
				list_talk.Add(new Talk_item("cid_vigo_front_5", "talk", true, 5f));
				list_talk.Add(new Talk_item("cid_vigo_front_6", "talk", true, 5f));
				list_talk.Add(new Talk_item("cid_vigo_front_7", "talk", true, 5f));
				list_talk.Add(new Talk_item("cid_vigo_front_8", "talk", true, 5f));
				list_talk.Add(new Talk_item("cid_vigo_front_9", "talk", true, 5f));
				list_talk.Add(new Talk_item("cid_vigo_front_10", "talk", true, 5f));
				set_conversation(list_talk, true);
				// Clearing here lets later steps start from an empty list.
				list_talk.Clear();
				break;
			
			case 3:
				// Releases the director before the choice dialog starts. That dialog's
				// end_conversation then resumes this script.
				end_cutscene ();
				dialog_cutscene.start_conversation();
				break;
			
			case 4:
				root.prevent_music_change = true;
				root.change_scene("cid_hall", true, true);
				
				break;
		} 
		
		step_indx ++;
	}
	
	private void animate_cid_test_door ()
	{
		root.player_script.animate("grab");
		Invoke("animate_cid_test_door_end", constNames.TIME_CID_GRAB_ANIMATION_TIME);
	}
	
	private void animate_cid_test_door_end ()
	{
		root.player_script.animate("end_grab");
		Invoke("cid_comment_door", 0.5f);
	}
	
	private void cid_comment_door ()
	{
		list_talk.Add(new Talk_item("cid_vigo_front_1", "talk", true, 5f));
		
		set_conversation(list_talk, true);
		list_talk.Clear();
	}
	
	/// <summary>
	/// This override only clears the current director and does not call base.end_cutscene.
	/// </summary>
	public override void end_cutscene()
	{
		root.current_cutscene_director = null;
	}	
}
