/*
 * Plays the final ending, then scrolls the credits before loading the next scene. Start triggers
 * the sleep animation, builds the whole credits text and starts the inherited timer-driven step
 * loop. The steps pan the camera, lock it, play a laugh and snap the zoom closer in three cuts,
 * then unlock scrolling. Update keeps the base loop running and scrolls the text up to
 * credits_final_position. It loads the next scene three seconds after the text arrives, or at once
 * on Escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class ending_basement_cutscene : cutscene_director {

	
	public Animator dan;
	public camera_position cam_start;
	public camera_position cam_pan;
	public Text credits_txt;

	/// <summary>
	/// Keys for credit names; each passes through loc, so the screen shows the localized entry for
	/// the key, not this string.
	/// </summary>
	const string mara = "mara_holt";
	const string theo = "theo";
	const string rin = "rin";
	const string ollie = "ollie";
	const string nico_test = "nico_test";
	const string ivan_dorn = "ivan_dorn";

	const string Owen_Pike = "Owen_Pike";
	const string KL = "KL";
	const string Lena_Marsh = "Lena_Marsh";
	const string Cody_Vance = "Cody_Vance";
	const string Rosa_Quill = "Rosa_Quill";
	const string IvyBellwood = "IvyBellwood";
	const string Sam = "Sam";
	const string gt_ashford = "gt_ashford";
	const string Dale_Norris = "Dale_Norris";
	const string Omar_Tate = "Omar_Tate";
	const string Felix_Grady = "Felix_Grady";
	const string Hugo_Lind = "Hugo_Lind";
	const string Rory_Kemp = "Rory_Kemp";
	const string Tomas_Vell = "Tomas_Vell";

	const string Nora_Brisk = "Nora_Brisk";
	const string Elio_Fenn = "Elio_Fenn";
	/// <summary>
	/// Placed between a role and a name in each voice actor line.
	/// </summary>
	const string separator_voice_actors = "  -  ";
	const string susp_voice1 = "susp_voice1";
	const string susp_voice2 = "susp_voice2";
	const string mr_delamorte = "mr_delamorte";
	const string demons = "demons";
	const string silly_pike = "silly_pike";
	const string narrator = "narrator";
	const string newpassguy = "newpassguy";
	const string hellgateactor = "hellgateactor";
	const string missdelamorte = "missdelamorte";
	const string bingo = "bingo";
	
	/// <summary>
	/// Scroll speed in local units per second.
	/// </summary>
	float speed_credits = 100f;
	
	
	bool credits_unlocked;
	/// <summary>
	/// Seconds to wait after the credits reach their end before loading the next scene; Escape sets
	/// it straight to zero.
	/// </summary>
	private float cd_goto_main = 3f;

	float credits_final_position;
	public RectTransform textbox_size;



    public override void Start()
    {
		
		dan.SetTrigger("sleep");
		create_credits_text();
		test_credits_only();
        play_cutscene();
    }

	/// <summary>
	/// In debug games the next step becomes 6, so the first expiry after play_cutscene unlocks the
	/// credits directly and skips every camera step.
	/// </summary>
	private void test_credits_only() {

		if(!root.Debug_game)
			return;

		step_indx = 6;

	}

	public override void check_script(int _step = 1)
	{
		switch(_step)
		{
		
		case 1:
			
			root.main_camera_script.set_target(cam_pan,false);
			set_timer(6);
			
			break;
		
			
		case 2:
			
			root.main_camera_script.can_move = false;
			
			music_manager.play_voice("evil_laugth",transform.position);
			
			set_timer(1);
			
			break;
			
		case 3:
			
			// Each zoom step sets a target and applies it at once, giving hard cuts to 4.5, 4 and
			// 3 spaced one, one and two seconds apart.
			root.main_camera_script.target_zoom = 4.5f;
			root.main_camera_script.instant_zoom();
			set_timer(1);
			
			break;
			
		case 4:
			
			root.main_camera_script.target_zoom = 4f;
			root.main_camera_script.instant_zoom();
			set_timer(1);
			
			break;
			
		case 5:
			
			root.main_camera_script.target_zoom = 3f;
			root.main_camera_script.instant_zoom();
			set_timer(2);
			
			break;
			
		case 6:
			
			// No timer is set, so the step loop stops here and the scrolling in Update takes over.
			credits_unlocked = true;
			
			
			break;

		}
		step_indx ++;
	}

	public void create_credits_text()
	{
		credits_txt.text = string.Empty;
		
		
		// Each title is followed by a blank line from end_title, and names under one title are
		// separated by the single newline of end_line.
		credits_txt.text+= loc("cred_14") + end_title() + loc(theo) + end_line() + loc(mara) + end_title();
		credits_txt.text+= loc("cred_2") + end_title() + loc(mara) + end_title();
		credits_txt.text+= loc("cred_15") + end_title() + loc(theo) + end_title();
		credits_txt.text+= loc("cred_7") + end_title() + loc(theo) + end_title();
		credits_txt.text+= loc("cred_3") + end_title() + loc(rin) + end_title();
		credits_txt.text+= loc("digital_art") + end_title() + loc(rin) + end_title();
		credits_txt.text+= loc("cred_6") + end_title() + loc(ollie) + end_title();
		credits_txt.text+= loc("cred_5") + end_title() + loc(theo) + end_line() + loc(mara) + end_title();
		credits_txt.text+= loc("cred_9") + end_title() + loc(theo) + end_title();
		credits_txt.text+= loc("cred_11") + end_title() + loc(theo) + end_line() + loc(Elio_Fenn) + end_title();
		credits_txt.text+= loc("music_comp") + end_title() + loc(ivan_dorn) + end_title();
		credits_txt.text+= loc("sound_fx") + end_title() + loc(mara) + end_line() + loc(theo) + end_title();
		credits_txt.text+= loc("special_thanks") + end_title() + loc(Nora_Brisk) + end_title();


		credits_txt.text+= loc("cred_12") + end_title() + loc(nico_test) + end_title();


		credits_txt.text+= loc("voice_acting") + end_title();

		// Each entry reads as localized role, separator, localized name and a newline, all under
		// the voice acting heading.
		credits_txt.text+= voice_actor_line(Owen_Pike,"cred_17");
		credits_txt.text+= voice_actor_line(Owen_Pike,"dan_teapot");
		credits_txt.text+= voice_actor_line(Owen_Pike,"walrus_name");
		credits_txt.text+= voice_actor_line(Owen_Pike,"mongoose_romero_name_2");
		credits_txt.text+= voice_actor_line(Owen_Pike,"susp_voice1");
		credits_txt.text+= voice_actor_line(Owen_Pike,"susp_voice2");
		credits_txt.text+= voice_actor_line(Owen_Pike,"giant_veg_monst");
		credits_txt.text+= voice_actor_line(Owen_Pike,"mayor");
		credits_txt.text+= voice_actor_line(Owen_Pike,"demons");
		credits_txt.text+= voice_actor_line(Owen_Pike,"gill_man");
		credits_txt.text+= voice_actor_line(Owen_Pike,"tito_name");
		credits_txt.text+= voice_actor_line(Owen_Pike,"outtab_someguy_name_2");
		credits_txt.text+= voice_actor_line(Owen_Pike,"dark_alberto");
		credits_txt.text+= voice_actor_line(Owen_Pike,"vulture_man");
		credits_txt.text+= voice_actor_line(Owen_Pike,"imp_scout_name");
		credits_txt.text+= voice_actor_line(Owen_Pike,"jeff");
		credits_txt.text+= voice_actor_line(Owen_Pike,"jessy");
		credits_txt.text+= voice_actor_line(Owen_Pike,"steve");
		credits_txt.text+= voice_actor_line(Owen_Pike,"king_vigo");

		credits_txt.text+= voice_actor_line(silly_pike,"ugly_fly_name");
		
		credits_txt.text+= voice_actor_line(KL,"mhouse_foxy_romero_name");
		
		credits_txt.text+= voice_actor_line(Lena_Marsh,"mhouse_mrs_johnson_name");
		credits_txt.text+= voice_actor_line(Cody_Vance,"bingo");
		credits_txt.text+= voice_actor_line(Rosa_Quill,"missdelamorte");
		credits_txt.text+= voice_actor_line(IvyBellwood,"hellgateactor");
		credits_txt.text+= voice_actor_line(Sam,"giovanny_name");
		credits_txt.text+= voice_actor_line(gt_ashford,"sail_demon_name");
		credits_txt.text+= voice_actor_line(Dale_Norris,"narrator");
		credits_txt.text+= voice_actor_line(Omar_Tate,"Jeffrey_badsock_name");
		credits_txt.text+= voice_actor_line(Omar_Tate,"croco_guard");
		credits_txt.text+= voice_actor_line(Felix_Grady,"rino");
		credits_txt.text+= voice_actor_line(Felix_Grady,"paulo_name");
		credits_txt.text+= voice_actor_line(Felix_Grady,"giant_pig_name");
		credits_txt.text+= voice_actor_line(Felix_Grady,"jhonybreakbone");
		credits_txt.text+= voice_actor_line(Hugo_Lind,"giant_spider");
		credits_txt.text+= voice_actor_line(Omar_Tate,"werewolf");
		credits_txt.text+= voice_actor_line(Omar_Tate,"smiling_demon");
		credits_txt.text+= voice_actor_line(Omar_Tate,"classy_demon");
		credits_txt.text+= voice_actor_line(Omar_Tate,"town_alley_pedro_name");
		credits_txt.text+= voice_actor_line(Rory_Kemp,"newpassguy");
		credits_txt.text+= end_title();

		credits_txt.text+= loc("spanish_trans") + end_title() + loc(Tomas_Vell)+ end_title();

		// Five end_title calls leave ten newlines of space before the closing entry.
		credits_txt.text+= end_title() + end_title() + end_title() + end_title() + end_title() + loc("end");





		textbox_size = credits_txt.rectTransform;


		// Measured after all text is added, this value sets both the box height and the y the text
		// scrolls to. For example, a camera height of 600 plus a text height of 2400 gives 3000,
		// which takes 30 s at 100 per second from y 0.
		credits_final_position = resolution_manager.camera_height+credits_txt.preferredHeight;

		
		textbox_size.sizeDelta = new Vector2( textbox_size.sizeDelta.x * 5, credits_final_position);



	}
	private string end_title() {

		return "\n\n";
	}

	private string end_line() {

		return "\n";
	}

	private string voice_actor_line(string _actor_real_name, string _roll) {

		return loc(_roll) + separator_voice_actors + loc(_actor_real_name) + end_line();
	}
	
	private string loc(string _t) {

		return root.get_localized_text(_t);
		}

	public override void Update()
	{
		// Keeps the inherited timer running, so the camera steps still advance.
		base.Update();
		
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			cd_goto_main = 0;
		}
		
		if(credits_unlocked)
		{
			credits_txt.transform.localPosition = Vector2.MoveTowards(credits_txt.transform.localPosition,new Vector2(credits_txt.transform.localPosition.x,credits_final_position),speed_credits * Time.deltaTime);
		
			// MoveTowards lands exactly on the target once it is within one frame's step, so this
			// equality is reached and the countdown begins.
			if(credits_txt.transform.localPosition.y == credits_final_position)
			{
				
				cd_goto_main -= Time.deltaTime;
				
				
				
			}
		}
		
		if(cd_goto_main <= 0)
		{
			root.change_scene("arcade_ending",true,true);
			
			// Removing the component stops Update, so the scene change is requested only once.
			Destroy(this);
		}

	}

}
