/*
 * Actor present only after cidescapesbase. It is shifted 40 units right after the chapter-two end
 * movie, and its hole grid is enabled. While no dialog tree is open, Update alternates between an
 * idle wait and playing a voice line with the talking animation. A talk request made during
 * playback is retried until the voice line ends.
 */
using UnityEngine;
using UnityEngine.Audio;


using UnityEngine.UI;

public class Interactable_bob : Interactable_actor {

	public HoleNodeGrid bobhole;
	public Animator body;


	/// <summary>
	/// The first wait is exactly 5 seconds. Later waits are set when playback starts.
	/// </summary>
	float timer_wait_play = TIME_WAIT_TO_PLAY;
	const float TIME_WAIT_TO_PLAY = 5f;
	float timer_play = TIME_WAIT_TO_PLAY;
	bool playing =false;

	// Use this for initialization
	public override void Start ()
		{
				if (!root.get_event ("cidescapesbase")) {
						gameObject.SetActive (false);
				} else {

						if (root.get_event ("ch2_end_movie")) {
								gameObject.transform.Translate (40f, 0f, 0f);
						}
						bobhole.setactive (true);
				}
		}

		public override void talk_action ()
		{

				if (playing) {

						// talk_action re-invokes itself every 0.5 seconds and keeps input blocked
						// until playing is false.
						Invoke ("talk_action", 0.5f);
						root.Input_blocked = true;
				} else {
						base.talk_action ();
				}
		}

		public override void special_mouseenter_function ()
		{
				if (root.get_event ("bob_intro_1")) {
						display_name = "sail_demon_name";
				}
		}

		private void Update ()
		{

				if (root.current_dialog_tree == null) {
						if (!playing) {
								timer_wait_play -= Time.deltaTime;
								if (timer_wait_play <= 0f) {
										// The float Random.Range includes both ends, so the next
										// wait is between 5 and 10 seconds.
										timer_wait_play = TIME_WAIT_TO_PLAY + Random.Range (0, TIME_WAIT_TO_PLAY);
										playing = true;
										body.SetTrigger ("play");
										body.SetBool ("talking", true);
										// The value returned by play_voice is used as the playback
										// duration that is counted down below.
										timer_play = music_manager.play_voice ("bob_intro_2", transform.position);
								}
						} else {
								
								
								timer_play -= Time.deltaTime;
								if (timer_play <= 0f) {
										body.SetBool ("talking", false);
										playing = false;
								}
			
						}
				}
		}
	
}
