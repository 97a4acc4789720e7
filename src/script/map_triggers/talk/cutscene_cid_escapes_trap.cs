using UnityEngine;

//change the level background when hook trap is release
public class cutscene_cid_escapes_trap : cutscene_first_time {

	string event_hook = "holehooked";
	
	public override void Start () {
		if (root.get_event (event_hook)) {
			//do not play if does not have ach
			if (!root.get_event (event_name)) {
				root.Input_blocked = true;
				prepare_cutscene ();
				root.player_script.play_animator ("end_grab");
				// The 0.5 s delay lets end_grab start before the dialogue. Invoke finds play_diag
				// by name, so renaming it breaks this silently.
				Invoke ("play_diag", .5f);
			}
		}

	}

	void play_diag(){
		play_cutscene ();
	}
}
