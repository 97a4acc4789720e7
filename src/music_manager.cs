/*
 * Keeps one persistent audio manager with four channels. Music plays on this object's AudioSource,
 * while sound effects, voices and ambience play on tagged objects whose volumes are set by finding
 * them by tag. Volumes and mute flags live in static fields; they are loaded from PlayerPrefs in
 * Awake and saved again on each change. play_clip_at spawns short-lived tagged emitters so later
 * volume changes reach sounds already playing, and voice clips load from Resources under the
 * folder of root.voice_selected and are reused by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class music_manager : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to wake; the static methods use audio_sc taken from it, so they
	/// need that Awake to have run.
	/// </summary>
	private static music_manager instance = null;
	private static AudioSource audio_sc;

	private static string sound_fx_tag="fx_sound";
	private static string sound_voice_tag="voice_sound";
	private static string sound_ambience_tag="ambience_sound";

	/// <summary>
	/// Defaults used until PlayerPrefs holds saved values.
	/// </summary>
	private static float music_volume = 0.35f;
	private static float fx_volume = 0.5f;
	private static float voice_volume = 0.5f;
	private static float ambience_volume = 0.5f;

	private static bool mute_music = false;
	private static bool mute_fx = false;
	private static bool mute_voice = false;
	private static bool mute_ambience = false;

	/// <summary>
	/// Voice clips already loaded, found again by clip name.
	/// </summary>
	private static List<AudioClip> voices = new List<AudioClip> ();

	public static music_manager Instance {
		get { return instance; }
	}

	public static AudioClip Current_music
	{
		get{return audio_sc.clip;}
	}

	public static string Tag_ambience
	{
		get{return sound_ambience_tag;}
	}

	public static string Tag_FX
	{
		get{return sound_fx_tag;}
	}

	public static string Tag_voice
	{
		get{return sound_voice_tag;}
	}

	// Use this for initialization
	void dont_destroyme()
	{
		// Keeps the first instance across scene loads and destroys the objects of later copies.
		if (instance != null && instance != this) {
			Destroy (this.gameObject);
			return;
		} else {
			instance = this;
		}

		DontDestroyOnLoad (this.gameObject);
	}

	void Awake () {
		dont_destroyme();
		load_sound_prefs ();
		// The return in dont_destroyme only leaves that method, so a duplicate's Awake carries on
		// here too; it reads the AudioSource of the kept instance, not its own.
		audio_sc = instance.GetComponent<AudioSource> ();
		audio_sc.spatialBlend = 0; // 2d sound...
		// Applies the loaded levels to the music source and to any tagged sources already active
		// in the scene.
		set_music_volume (music_volume);
		set_fx_volume (fx_volume);
		set_voice_volume (voice_volume);
		set_ambience_volume (ambience_volume);
	}

	private static void load_sound_prefs() {
		// Reads only when music_volume was saved; otherwise the defaults stay. The other keys are
		// read on the basis that save_sound_prefs always writes them together with it.
		if(PlayerPrefs.HasKey("music_volume")) {
			music_volume = PlayerPrefs.GetFloat("music_volume");
			fx_volume = PlayerPrefs.GetFloat("fx_volume");
			voice_volume = PlayerPrefs.GetFloat("voice_volume");
			ambience_volume = PlayerPrefs.GetFloat("ambience_volume");
			mute_fx = calculation.int_to_bool(PlayerPrefs.GetInt("mute_fx",0));
			mute_music = calculation.int_to_bool(PlayerPrefs.GetInt("mute_music",0));
			mute_voice = calculation.int_to_bool(PlayerPrefs.GetInt("mute_voice",0));
			mute_ambience = calculation.int_to_bool(PlayerPrefs.GetInt("mute_ambience",0));
		}
	}

	private static void save_sound_prefs() {
		PlayerPrefs.SetFloat("music_volume", music_volume);
		PlayerPrefs.SetFloat("fx_volume", fx_volume);
		PlayerPrefs.SetFloat("voice_volume", voice_volume);
		PlayerPrefs.SetFloat("ambience_volume", ambience_volume);
		PlayerPrefs.SetInt ("mute_fx",calculation.bool_to_int(mute_fx));
		PlayerPrefs.SetInt ("mute_music",calculation.bool_to_int(mute_music));
		PlayerPrefs.SetInt ("mute_voice",calculation.bool_to_int(mute_voice));
		PlayerPrefs.SetInt ("mute_ambience",calculation.bool_to_int(mute_ambience));

		// Writes to disk on every volume or mute change, which includes each frame a slider is
		// dragged.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Stores the level and sends it to the music source, or 0 while music is muted, then saves.
	/// </summary>
	public static void set_music_volume(float _n) {
		music_volume = _n;
		if (!mute_music) {
			audio_sc.volume = music_volume;
		} else {
			audio_sc.volume = 0;
		}
		save_sound_prefs ();
	}

	public static float get_music_volume() { return music_volume;}
	public static bool get_music_mute() { return mute_music;}
	public static bool get_fx_mute() { return mute_fx;}
	public static bool get_ambience_mute() { return mute_ambience;}
	public static bool get_voice_mute() { return mute_voice;}


	/// <summary>
	/// Unmuting goes through set_music_volume so the stored level comes back.
	/// </summary>
	public static void set_mute_music(bool _n) {
		mute_music = _n;
		if(_n) {
			audio_sc.volume = 0;
		} else {
			set_music_volume(music_volume);
		}
		save_sound_prefs ();
	}

    /// <summary>
    /// Each channel setter stores its value and passes the level and mute flag to change_volume,
    /// which applies them to every tagged source and saves.
    /// </summary>
    public static void set_mute_fx(bool _n) {
        mute_fx = _n;
        change_volume(sound_fx_tag, get_fx_volume(), get_fx_mute());
    }

	public static void set_mute_voice(bool _n) {
		mute_voice = _n;
		change_volume(sound_voice_tag,voice_volume,mute_voice);
	}

	public static void set_mute_ambience(bool _n) {
		mute_ambience = _n;
		change_volume(sound_ambience_tag,ambience_volume,mute_ambience);
	}


	public static void set_fx_volume(float _n) {
		fx_volume = _n;
		change_volume(sound_fx_tag,get_fx_volume(),get_fx_mute());
	}

	public static void set_voice_volume(float _n) {
		voice_volume = _n;
		change_volume(sound_voice_tag,voice_volume,get_voice_mute());
	}

	public static void set_ambience_volume(float _n) {
		ambience_volume = _n;
		change_volume(sound_ambience_tag,ambience_volume,get_ambience_mute());
	}

	/// <summary>
	/// A set mute flag turns the level to 0. FindGameObjectsWithTag returns only active objects, so
	/// inactive ones keep their volume until their own setup reads it, as set_ambience_sound does.
	/// </summary>
	public static void change_volume(string _tag,float _volume_level,bool mute_flag = false){
		if (mute_flag) {
			_volume_level = 0;
		}

		GameObject[] sounds;
		sounds = GameObject.FindGameObjectsWithTag (_tag);

		foreach (GameObject g in sounds) {
			g.GetComponent<AudioSource> ().volume = _volume_level;
		}
		save_sound_prefs ();
	}

	public static void kill_current_voices() {
		kill_sounds (sound_voice_tag);
	}

	/// <summary>
	/// Removes the AudioSource from each active object with the tag, which stops its sound; the
	/// objects themselves stay.
	/// </summary>
	public static void kill_sounds(string _tag){
		GameObject[] sounds;
		sounds = GameObject.FindGameObjectsWithTag (_tag);

		foreach (GameObject g in sounds) {
			Destroy (g.GetComponent<AudioSource> ());
		}
	}

	/// <summary>
	/// Returns 0 while muted unless _real_volume is true; e.g. muted at 0.5, it returns 0, or 0.5
	/// with true. The sliders read with true so muted levels are not lost.
	/// </summary>
	public static float get_fx_volume(bool _real_volume = false)
	{
		if (mute_fx && !_real_volume) {
			return 0;
		} else {
			return fx_volume;
		}
	}

	public static float get_voice_volume(bool _real_volume = false)
	{
		if (mute_voice && !_real_volume) {
			return 0;
		} else {
			return voice_volume;
		}
	}

	public static float get_ambience_volume(bool _real_volume = false)
	{
		if (mute_ambience && !_real_volume) {
			return 0;
		} else {
			return ambience_volume;
		}
	}

	public static void play_music(string _name) {
	}

	public static void set_music_loop(bool _b) {
		audio_sc.loop = _b;
	}

	/// <summary>
	/// A new clip replaces the current one and starts; the same clip only starts again when
	/// stopped, so it keeps its place while playing. While music is muted, the volume is left at
	/// its muted 0.
	/// </summary>
	public static void play_music(AudioClip _music_clip,bool _loop = true){
		set_music_loop (_loop);
		if (audio_sc.clip != _music_clip) {
			audio_sc.clip = _music_clip;
            if (!mute_music) { 
                audio_sc.volume = music_volume; }
			audio_sc.Play ();
		} else {

			if (!audio_sc.isPlaying) {
				audio_sc.Play ();
			}
		}
	}

	public static void stop_music(){
		audio_sc.Stop ();
	}

	/// <summary>
	/// Play after stop_music starts the clip from its beginning.
	/// </summary>
	public static void resume_music(){
		audio_sc.Play ();
	}

	public static void play_sound(string _audio){
		play_sound (_audio, Vector3.zero);
	}

	/// <summary>
	/// _audio is a Resources path; a clip that fails to load plays nothing.
	/// </summary>
	public static void play_sound(string _audio,Vector3 _posi){
		AudioClip _clip = load_clip (_audio);
		if (_clip != null) {
			play_sound (_clip, _posi);
		}
	}

	public static void play_sound(AudioClip _audio){
		play_sound (_audio, Vector3.zero);
	}

	/// <summary>
	/// Sound effects use the stored fx level, which play_clip_at turns to 0 while fx is muted.
	/// </summary>
	public static void play_sound(AudioClip _audio,Vector3 _posi){
		play_clip_at(_audio, _posi, true, sound_fx_tag, fx_volume, get_fx_mute());
	}

	/// <summary>
	/// Returns the clip's length in seconds so callers can time the line; a null clip returns 0 and
	/// plays nothing.
	/// </summary>
	public static float play_voice(AudioClip _audio,Vector3 _posi ){
		if (_audio == null) {
			return 0; }
		play_clip_at (_audio, _posi, true, sound_voice_tag,voice_volume,get_voice_mute());
		return _audio.length;
	}

	/// <summary>
	/// Reports the voice name to the achievement listener before playing, even if the clip is not
	/// found.
	/// </summary>
	public static float play_voice(string _voice, Vector3 _posi){
		AchievementsEventlistener.EventExecute (_voice, true, "none");
		return play_voice (get_voice_from_buffer (_voice), _posi);
	}

	// metodos para manipular audio de forma generica
	public static AudioClip load_clip(string _clip_path){
		return Resources.Load<AudioClip> (_clip_path);
	}

	/// <summary>
	/// Must be run through StartCoroutine; it waits one frame at a time until loading ends, then
	/// caches the clip if one was found, without checking whether the list already holds it.
	/// </summary>
	public static IEnumerator load_clip_async(string _clip_path) {
		ResourceRequest _req =Resources.LoadAsync<AudioClip> (get_voice_path () + _clip_path);
		while (!_req.isDone) {
			yield return null;
		}

		AudioClip _ac=(AudioClip)_req.asset;
		if (_ac != null) {
			voices.Add (_ac);
		}
	}

	public static AudioClip load_voice(string _voice) {

		AudioClip _ac = load_clip (get_voice_path () + _voice);
		if (_ac != null) {
			voices.Add (_ac);
		}

		return _ac;
	}

	/// <summary>
	/// Folder of the selected voice language plus a slash, put in front of every voice clip path.
	/// </summary>
	public static string get_voice_path() {
		return constNames.voice_folders [root.voice_selected] + "/";
	}

	/// <summary>
	/// Searches by clip name in list order; on a miss, the clip is loaded and added so the next
	/// call finds it.
	/// </summary>
	public static AudioClip get_voice_from_buffer(string _voice) {
		
		foreach (AudioClip _clip in voices) {
			if (_clip.name == _voice) {
				return _clip;
			}
		}

		return load_voice (_voice);
	}

	public static void clean_voice_buffer()
    {
		voices.Clear ();
	}

	/// <summary>
	/// Clears the whole list at once when it holds more than _max clips; e.g. with _max 20, a 21st
	/// clip triggers a full clear.
	/// </summary>
	public static void clean_voice_buffer(int _max) {
		if (voices.Count > _max) {
			voices.Clear ();
			print ("clean");
		}
	}


	// this function creates a temporaly sound emitter and play the sound
	public static GameObject play_clip_at(AudioClip _clip, Vector3 _pos, bool _force_2d,string _tag,float _volume, bool _mute_flag = false) {

		// A muted channel still plays, at volume 0, so the emitter's lifetime stays the clip
		// length.
		if (_mute_flag) {
			_volume = 0;
		}

		GameObject tempGO = new GameObject ("TempAudio");
		tempGO.transform.position = _pos;
		AudioSource tempSource = tempGO.AddComponent<AudioSource>();
		tempSource.clip = _clip;
		tempSource.Play ();
		tempSource.volume = _volume;
		// The tag lets change_volume and kill_sounds reach this emitter; it must be a tag defined
		// in the project, as Unity rejects unknown tags.
		tempGO.tag = _tag;
		tempSource.dopplerLevel = 0;
		if (_force_2d) {
			tempSource.spatialBlend = 0; // to force 2d sound...
		}
		// Destroys the emitter once the clip's length has passed.
		Destroy (tempGO, _clip.length);
		return tempGO;
	}
}
