/*
 * Runs a one-shot intro cutscene as a numbered step machine driven by a countdown timer. Start or
 * play_cutscene blocks input, registers the director in root.current_cutscene_director and arms a
 * tiny timer. Update counts the timer down and, when it reaches zero, calls check_script with
 * step_indx, which performs that step and then increments step_indx. Steps that set a timer
 * advance on their own, while conversation and walk steps set none, so the sequence waits until
 * continue_script re-arms the timer. Subclasses override Start and check_script to reuse the same
 * loop.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class cutscene_director : MonoBehaviour,Italkable,Idirectable {
	
	/// <summary>
	/// A small nonzero delay, so the next step runs from Update on a later frame rather than
	/// directly inside whatever called continue_script.
	/// </summary>
	private const float TIMER_DEFAULT = 0.01f;
	
	public GameObject step1;
	public GameObject step2;
	public GameObject step3;
	public string EVENT_NAME = "cid_intro";
	public GameObject talk_center;
	public camera_position cam_closeup;
	public camera_position cam_scene;
	
	floating_text text;
	
	/// <summary>
	/// Seconds left before the pending step runs; at zero or below, Update does nothing.
	/// </summary>
	public float timer;
	
	Color col = Color.white;
	public List<Talk_item> list_talk = new List<Talk_item>();
	/// <summary>
	/// Step passed to check_script on the next expiry; starting at 1 makes the first expiry run the
	/// wake-up step.
	/// </summary>
	public int step_indx = 1;
	
	
	public virtual void Start () {
		
		// The event is recorded before the first step runs, so the cutscene starts here only while
		// the event is absent; otherwise nothing is touched.
		if(!root.get_event(EVENT_NAME))
		{
			root.Input_blocked = true;
			
		    root.add_event(EVENT_NAME);
			
			root.current_cutscene_director = this;
						
			continue_script();
			
		}
		
		
		
	}
	/// <summary>
	/// Same setup as Start but with no event check, so it plays every time and records nothing.
	/// </summary>
	public virtual void play_cutscene()
	{
		
			root.Input_blocked = true;
			
		root.current_cutscene_director = this;
						
			continue_script();
		
	}
	
	public virtual void check_script(int _step = 1)
	{
		
		
		switch(_step)
		{
		case 1:
			
			root.player_script.look_at(root.player_script.transform.position + new Vector3(2,0,0));
			root.player_script.emote(constNames.EMOTE_WAKEUP);
			set_timer(constNames.EMOTE_WAKEUP_TIME);
			
			break;
		case 2:

			root.player_script.set_as_director_target();
			root.player_script.walk_to(step1,false);
			
			break;
		case 3:
			list_talk.Clear();
			list_talk.Add(newTalk( root.player_script ,"intro_movie_1","talk",true));
			set_conversation(list_talk);
			
			// 300 becomes 301 after the increment below, so the next resumption runs case 301,
			// which waits 0.2 s and sets up step 4.
			step_indx = 300;
			
			break;
		case 301:
			
			
			set_timer(0.2f);
			step_indx = 3;


			break;
		case 4:
			
			root.player_script.copy_direction(step2);
			
			list_talk.Clear();
			list_talk.Add(newTalk(root.player_script,"intro_movie_2","talk",true));
			
			set_conversation(list_talk);
			
			// Becomes 401 after the increment; case 401 waits 0.5 s and then resumes at step 5.
			step_indx = 400;
			
			break;
		case 401:

				
			set_timer(0.5f);
			step_indx = 4;
			
			
			break;
			
		case 5:
			list_talk.Clear();
			list_talk.Add(newTalk(root.player_script,"intro_movie_3","talk",true));
			
			set_conversation(list_talk);


			break;
		case 6:
			
			root.player_script.emote(constNames.EMOTE_SHOW_NOTES);
		set_timer(1);


			break;
		case 7:
			list_talk.Clear();
			list_talk.Add(newTalk(root.player_script,"intro_movie_4","talk_notes_read"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_5","talk_notes_read"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_6","talk_notes_check", true));
	list_talk.Add(newTalk(root.player_script,"intro_movie_7", "talk_notes", true));
	list_talk.Add(newTalk(root.player_script,"intro_movie_8","talk_notes"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_9","talk_notes_read"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_10","talk_notes"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_11","talk_notes"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_12","talk_notes"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_13","talk_notes"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_14","talk_notes_read"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_15","talk_notes"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_16","talk_notes"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_17","talk_notes"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_18","talk_notes_read"));
	list_talk.Add(newTalk(root.player_script,"intro_movie_19", "talk_notes"));



	set_conversation(list_talk);
			break;

		case 8:
				


			root.player_script.copy_direction(step3);
			root.player_script.emote(constNames.EMOTE_HIDE_NOTES);
			
			list_talk.Clear();
			
			
			
																list_talk.Add(newTalk(this,"intro_movie_20"));
			list_talk.Add(newTalk(root.player_script,"intro_movie_21"));
list_talk.Add(newTalk(root.player_script,"intro_movie_22"));
list_talk.Add(newTalk(root.player_script,"intro_movie_23"));
list_talk.Add(newTalk(this,"intro_movie_24"));
list_talk.Add(newTalk(this,"intro_movie_25"));
list_talk.Add(newTalk(this,"intro_movie_26"));

			

			set_conversation(list_talk);
			
			break;

		case 9:

			root.player_script.copy_direction(step1);
			
			list_talk.Clear();
			
			list_talk.Add(newTalk(root.player_script,"intro_movie_27"));
list_talk.Add(newTalk(root.player_script,"intro_movie_28"));
list_talk.Add(newTalk(root.player_script,"intro_movie_29"));
			set_conversation(list_talk);
	
			
			break;
		case 10:
			root.main_camera_script.set_target(root.player_script.camera_properties,false);
			root.main_camera_script.instant_zoom();
			root.set_screen_fade();
			
			root.change_scene("part1_title",true,true);
		
			break;
		}
		// Every case ends here, so a case that sets step_indx must choose the value one below the
		// step it wants next.
		step_indx ++;
	}
	
	
	public Talk_item newTalk(Italkable _actor,string _diag = "none", string _anim = "talk", bool _skipable = true) {
		return new Talk_item(_actor,_diag,_anim,_skipable);
	}
	/// <summary>
	/// The speaker comes from the line key: root.get_localized_text_actor maps the key to an actor
	/// string, and get_actor turns that string into an Italkable.
	/// </summary>
	public Talk_item newTalk(string _diag = "none", string _anim = "talk", bool _skipable = true) {
		


		return newTalk(get_actor(root.get_localized_text_actor(_diag)) , _diag,_anim,_skipable);
	}
	/// <summary>
	/// Returns this director for the one matching key and the player for any other string.
	/// </summary>
	public virtual Italkable get_actor (string _str) {
		if(_str == "dan")
			return this;
		
		return root.player_script;
	}
	
	public void set_conversation(List<Talk_item> _new_conv, bool _localize = true) {
		root.text_manager.set_conversation(_new_conv,_localize);
		
	}
	public virtual void end_cutscene() {
		root.current_cutscene_director = null;
				
		root.Input_blocked = false;
		
	}

	public void continue_script()
	{
		set_timer(TIMER_DEFAULT);
	}
public void talk(string _text, string _anim)
	{
	// The floating text is fetched once and then reused for every later line this director speaks.
	if(text == null)
		text = root.text_manager.get_text();
	text.Color = col;
	text.set_target(talk_center);
	text.Text = _text;
	}
		public void stop_talk()
		{
			
		}
	public void set_timer(float _time) {
		
		timer = _time;
	}
/// <summary>
/// Each arming fires check_script once; a step that sets no new timer leaves it at zero or below,
/// which stops the countdown.
/// </summary>
public virtual void Update () {
	if(timer > 0)
	{
		
		timer -= Time.deltaTime;
		if(timer <= 0)
			check_script(step_indx);
		
	}
}
}
