/*
 * Blocks input, puts the player at step_start, starts a walk toward step_exit just after Start,
 * and two seconds later fades and loads cid_hall at the step_position_romeros spawn.
 */
using UnityEngine;

public class ch2_end_front_castle : MonoBehaviour {
	public GameObject step_exit;
	public GameObject step_start;

	void Start () {
		root.Input_blocked = true;
		root.player_script.transform.position = step_start.transform.position;
		Invoke ("walk",0);//this is on update, cant be called withiin start
		Invoke ("change_screen",2);
	}
	void walk(){
		root.player_script.walk_to (step_exit,false);
	}
	void change_screen(){
		root.set_screen_fade ();
		root.player_spawn = "step_position_romeros";
		root.change_scene ("cid_hall",true,true);
	}
}
