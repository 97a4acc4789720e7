/*
 * Plays a thirty-line monologue the first time the crypt scene starts. The event is added before
 * the monologue, so the check fails on every later Start and the lines do not repeat.
 */
using UnityEngine;

public class cutscene_enter_cript : MonoBehaviour {

	string eventname = "cidknowromerocript";
	// Use this for initialization
	void Start () {
		if (!root.get_event (eventname)) {
			root.add_event (eventname);
			root.create_player_monologe (new string[]{ "hunters_cript_1","hunters_cript_2","hunters_cript_3","hunters_cript_4","hunters_cript_5","hunters_cript_6","hunters_cript_7","hunters_cript_8","hunters_cript_9","hunters_cript_10","hunters_cript_11","hunters_cript_12","hunters_cript_13","hunters_cript_14","hunters_cript_15","hunters_cript_16","hunters_cript_17","hunters_cript_18","hunters_cript_19","hunters_cript_20","hunters_cript_21","hunters_cript_22","hunters_cript_23","hunters_cript_24","hunters_cript_25","hunters_cript_26","hunters_cript_27","hunters_cript_28","hunters_cript_29","hunters_cript_30"});
		}
	}
}
