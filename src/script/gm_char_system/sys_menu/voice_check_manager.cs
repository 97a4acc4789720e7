/*
 * Drives a UI for stepping through localization keys, showing each key's actor and text, playing
 * its voice clip and scanning keys for voice clips. Start copies the dictionary keys into an array
 * once, and indx_voice indexes that array; navigation, search and both scans read from it, so keys
 * added to the dictionary later are not seen. next_entry and prev_entry move the index through
 * change_voice_with_filter, which steps to the next key whose actor matches the filter text, then
 * refresh the shown line. The two scan methods pick keys by the same actor filter, collect hits in
 * list_missing and write it out through copy_missing_list as key#actor#text lines.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class voice_check_manager : MonoBehaviour {

	public int indx_voice;
	public bool prevent_missing_check;

	/// <summary>
	/// Copy of the localization keys taken in Start; indx_voice and every search index into this
	/// array.
	/// </summary>
	private string[] keys;
	public InputField txt_search;
	public InputField txt_filter;
	public string actor_filter=string.Empty;
	public string id_selected=string.Empty;
	public string localiced_string=string.Empty;

	public Text txt_loc_string;

	public Text txt_missing;
	public Text txt_nr_missing;
	public Text txt_result_missing_list;

	private bool has_checked_missing_ogg;
	private bool has_validated_russian_voice;

	private int max_voice_buffer=3;

	private List<string> list_missing = new List<string>();

	void Start () {
		// Start must run before any navigation or scan, since keys stays null until here.
		keys = new string[Localization_dictionary.localizedText.Count];//declare the array with the size
		Localization_dictionary.localizedText.Keys.CopyTo(keys, 0);//copy keys to the array
		// indx_voice, as set in the inspector, must lie within 0 to keys.Length - 1 for this first
		// lookup.
		select_id_by_indx ();
	}

	public void load_ogg() {
		// Trims the voice buffer to max_voice_buffer and stops the voices already playing before
		// the selected key's clip is played at this object's position.
		music_manager.clean_voice_buffer (max_voice_buffer);
		music_manager.kill_current_voices ();
		music_manager.play_voice (id_selected, this.transform.position);
	}
		
	public void search_voice(){
		string input_ = txt_search.text;
		// Only an exact key match moves the selection; any other input leaves the shown entry
		// unchanged.
		if (Localization_dictionary.localizedText.ContainsKey (input_)) {
			id_selected = input_;
			// Realigns indx_voice with the found key so that next and previous continue from it.
			set_dictionary_indx ();
			get_loc_line ();
		}
	}
	
	private void select_id_by_indx(){
		id_selected = keys[indx_voice];
		get_loc_line ();
	}

	public void get_loc_line(){
		// Builds "(key)actor: text"; for key a1 with actor cid and text Hi the line is "(a1)cid:
		// Hi".
		localiced_string = "(" + id_selected + ")" + root.get_localized_text_actor (id_selected) + ": " + root.get_localized_text (id_selected);
		txt_loc_string.text=localiced_string;
	}

	public void next_entry(){
		// The step goes through change_voice_with_filter, which keeps the index inside the key
		// array; select_id_by_indx then refreshes the shown line.
		if( indx_voice<Localization_dictionary.localizedText.Count){
		change_voice_with_filter (1);
		}
		else{
			return;
		}
		select_id_by_indx ();
	}

	public void prev_entry(){
		if(indx_voice>0)
		change_voice_with_filter (-1);
		else{
			return;
		}
		select_id_by_indx ();
	}

	/// <summary>
	/// Moves indx_voice by _i until a key's actor equals the filter text or an array end is
	/// reached; with an empty filter it moves one step and clamps. Example: filter cid, index 4, _i
	/// +1 checks 5, 6 and so on, stopping at the first key whose actor is cid or empty.
	/// </summary>
	private void change_voice_with_filter(int _i){
		bool stop_loop = false;
		actor_filter = txt_filter.text;
		while (!stop_loop) {
			indx_voice = indx_voice + _i;
			if (actor_filter != string.Empty) {//if have filter
				// Reaching either end stops the loop on the end key even when its actor does not
				// match the filter.
				if (indx_voice <= 0) {//0 limit
					stop_loop = true;
					indx_voice = 0;
				}
				if (indx_voice >= keys.Length) {//last key
					stop_loop = true;
					indx_voice = keys.Length - 1;
				}
				id_selected = keys [indx_voice];
				if (root.get_localized_text_actor (id_selected) == actor_filter)  {//if suitable
					stop_loop = true;
				}
				// Filter cid also accepts keys whose actor is empty.
				if (actor_filter=="cid" && root.get_localized_text_actor (id_selected) == string.Empty){
					stop_loop = true;
				}
			} else {//if have no filter go to last entry
				stop_loop = true;
				indx_voice = Mathf.Clamp (indx_voice, 0, keys.Length - 1);
			}
		}
	}

	public void set_dictionary_indx(){
		if (id_selected != string.Empty) {
			// Array.IndexOf gives -1 when id_selected is not in the key array.
			indx_voice = Array.IndexOf (keys, id_selected);
		}
	}
	//================================================================================
	public void check_missing_ogg(){
		// Either flag blocks the scan; has_checked_missing_ogg is set only when a scan runs with
		// an empty filter, so filtered scans can be repeated.
		if (has_checked_missing_ogg || prevent_missing_check) {
			txt_missing.text = "Already searched the whole list!";
			return;
		}
		list_missing.Clear ();
		AudioClip aud_clip;
		bool add;
		actor_filter = txt_filter.text;
		foreach (string item in keys) {

			// With an empty filter every key is checked; otherwise a key is included when its
			// actor equals the filter, when the filter is cid and the actor is empty, or when the
			// filter is other and the actor is none of cid, empty or t.
			if (actor_filter == string.Empty) {
				has_checked_missing_ogg = true;
				add = true;
			} else {
				add = false;//by cadefault nothing goes in
				if (root.get_localized_text_actor (item) == actor_filter) {
					add = true;
				}
				if (actor_filter == "cid" && root.get_localized_text_actor (item) == string.Empty) {
					add = true;
				}
				if (actor_filter == "other" && 
				    root.get_localized_text_actor (item) != "cid" && 
				    root.get_localized_text_actor (item) != string.Empty && 
				    root.get_localized_text_actor (item) != "t") {
					add = true;
				}
			}
			if (add) {
				// A key counts as missing when Resources.Load finds no AudioClip at voice/ plus
				// the key.
				aud_clip = Resources.Load<AudioClip> ("voice/" + item);
				if (aud_clip == null) {
					list_missing.Add (item);
				}
			}
		}
		txt_nr_missing.text = list_missing.Count.ToString();
		txt_missing.text = "FINISHED TESTING PRESS PASTE THE LIST ON A TXT!";
		copy_missing_list ();
	}
	//===========================
	public void validate_russian_voice(){
		// Same gate as check_missing_ogg, but with its own flag, so running one scan does not
		// block the other.
		if (has_validated_russian_voice || prevent_missing_check) {
			txt_missing.text = "Already searched the whole list!";
			return;
		}
		list_missing.Clear ();
		AudioClip aud_clip;
		bool add;
		actor_filter = txt_filter.text;
		foreach (string item in keys) {

			if (actor_filter == string.Empty) {
				has_validated_russian_voice = true;
				add = true;
			} else {
				add = false;//by cadefault nothing goes in
				if (root.get_localized_text_actor (item) == actor_filter) {
					add = true;
				}
				if (actor_filter == "cid" && root.get_localized_text_actor (item) == string.Empty) {
					add = true;
				}
				if (actor_filter == "other" && 
					root.get_localized_text_actor (item) != "cid" && 
					root.get_localized_text_actor (item) != string.Empty && 
					root.get_localized_text_actor (item) != "t") {
					add = true;
				}
			}
			if (add) {
				// Reverse test of check_missing_ogg: here a key is listed when a clip does exist
				// under voice_test/.
				aud_clip = Resources.Load<AudioClip> ("voice_test/" + item);//IF EXIST it failed
				if (aud_clip != null) {
					list_missing.Add (item);
				}
			}
		}
		txt_nr_missing.text = list_missing.Count.ToString();
		txt_missing.text = "FINISHED TESTING PRESS PASTE THE LIST ON A TXT!";
		copy_missing_list ();
	}
	//=======================
	public void copy_missing_list(){
		txt_result_missing_list.text = string.Empty;
		string temporal_list=string.Empty;
		string splitter="#";
		string liner="\n";
		foreach (string item in list_missing) {
			// Each hit becomes one line; key a1 with actor cid and text Hi gives "a1#cid#Hi"
			// followed by a newline.
			temporal_list = temporal_list + item + splitter + root.get_localized_text_actor (item) + splitter + root.get_localized_text(item) + liner;
		}
		txt_result_missing_list.text = temporal_list;
	}
}
