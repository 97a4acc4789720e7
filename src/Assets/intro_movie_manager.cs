/*
 * Plays a fixed-length intro movie from timestamps: Start uses Invoke to schedule every scene
 * step, every credit card and the final scene change at absolute seconds. The scene steps reveal
 * objects from vitros and retarget the camera, and the credits show one card at a time. Narration
 * runs on its own chain: the first line is invoked at 8 s, and each later line fires from Update
 * after the value play_voice returned plus half a second. Escape or the call at 162 s ends the
 * movie.
 */
using UnityEngine;
using UnityEngine.UI;

public class intro_movie_manager : MonoBehaviour {
	
	public GameObject[]vitros;
	public GameObject[] credits;
	public camera_position[] camera_pos;
	public camera_movement camara;
	private int voice_pointer;
	private int credit_pointer;
	private float time_next_voice_auto;
	
	public Text txt_subtitles;
	
	bool end_called;
	private string narrator_id_txt = "intro_movie_narrator_";
	
	
	private void Start()
	{
		
		float _time = 0;
		
		Invoke("start_music",5);
		
		Invoke("next_voice",8);
		
		_time = 0;
		
		
		Invoke("step1",3 - _time);
		
		Invoke("step2",5 - _time);
		Invoke("step3",8 - _time); //world view with text
		Invoke("step4",19 - _time);
		Invoke("step5",30 - _time);
		
		Invoke("step6",42 - _time);
		Invoke("step7",52 - _time);
		Invoke("step8",61 - _time);
		Invoke("step9",71 - _time);
		
		// _time moves the later schedule earlier: with 3, step10 runs at 90 s and the credits run
		// from 104 s to 152 s.
		_time = 3;
		
		Invoke("step10",93 - _time); //camara translation,final world

		_time = 3;

		Invoke("next_credit",107 - _time);
		Invoke("next_credit",111 - _time);
		Invoke("next_credit",115 - _time);
		Invoke("next_credit",120 - _time);
		Invoke("next_credit",125 - _time);
		Invoke("next_credit",129 - _time);
		Invoke("next_credit",132 - _time);
		Invoke("next_credit",138 - _time);
		Invoke("next_credit",141 - _time);
		Invoke("next_credit",144 - _time);
		Invoke("next_credit",148 - _time);
		Invoke("next_credit",151 - _time);
		Invoke("next_credit",155 - _time);

		
		Invoke("end_movie",162);
		
		
		
		
		
	}
	public void end_movie()
	{
		// Both Escape and the scheduled call reach this method, so the flag lets the fade and the
		// scene change happen only once.
		if(end_called)
			return;
		
		end_called = true;
		
		music_manager.stop_music();
		root.set_screen_fade(1,0.2f,0.02f);
		root.change_scene("cid_bedroom",false,true);
		
	}
	
	
	
	/// <summary>
	/// Shows credits[credit_pointer] and hides the previous card. The first call instead hides
	/// vitros[8], the view step10 revealed. With 13 scheduled calls, credits needs at least 13
	/// entries.
	/// </summary>
	void next_credit()
	{
		credits[credit_pointer].SetActive(true);
		
		if(credit_pointer > 0)
			credits[credit_pointer -1].SetActive(false);
		else disable_castle();
		
		credit_pointer ++;
	}
	
	void disable_castle(){
		vitros[8].SetActive(false);}
	
	void next_voice() {
		voice_pointer++;
		if(voice_pointer <= 16)
		{
			
			time_next_voice_auto = music_manager.play_voice( narrator_id_txt + voice_pointer,Vector3.zero ) + 0.5f;
			set_narrator_subtitles(voice_pointer);
		}
		else clear_subtitles();
	}
	
	void clear_subtitles()
	{
		txt_subtitles.text = string.Empty;
	}
	void set_narrator_subtitles(int _id) {
		
		// With subtitles off, the text is left as it was.
		if(root.subtitles_on)
		txt_subtitles.text =  root.get_localized_text(narrator_id_txt  + _id);
		
	}
	
	
	void start_music()
	{
		root.play_music("music_intro");
	}
	
	
	void step1()
	{
		vitros[0].SetActive(true);
	}
	void step2()
	{
		camara.set_target(camera_pos[0]);
		
	}
	void step3()
	{
		camara.set_target(camera_pos[1]);
		camara.freze_zoom();
		vitros[1].SetActive(true);
		
	}
	void step4()
	{
		vitros[2].SetActive(true);
		
		camara.set_target(camera_pos[2]);
		
	}
	
	void step5()
	{
		vitros[3].SetActive(true);
		
		camara.set_target(camera_pos[3]);
		
	}
	void step6()
	{
		vitros[4].SetActive(true);
		
		camara.set_target(camera_pos[4]);
		
	}
	
	void step7()
	{
		vitros[5].SetActive(true);
		
		camara.set_target(camera_pos[5]);
		
	}
	
	void step8()
	{
		vitros[6].SetActive(true);
		
		camara.set_target(camera_pos[6]);
		
	}
	
	void step9()
	{
		vitros[7].SetActive(true);
		
		camara.set_target(camera_pos[7]);
		
	}
	
	void step10()
	{
		vitros[8].SetActive(true);
		
		camara.set_target(camera_pos[7]);
		
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			
			end_movie();
			
			
			return;
		}
		// The delay is armed only by next_voice, so the narration chain cannot start before the
		// invoke at 8 s.
		if(time_next_voice_auto > 0)
		{
			time_next_voice_auto -= Time.deltaTime;
			if(time_next_voice_auto <= 0)
			{
				next_voice();
			}
			
		}
	}
}
