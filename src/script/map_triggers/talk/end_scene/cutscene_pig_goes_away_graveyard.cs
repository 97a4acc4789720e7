/*
 * Plays a two-call cutscene when the chestgrave event is set and pig_goes_away_graveyard is not.
 * Awake creates ch_pig from the pig_cript prefab and sets rdy; Start records the event, which the
 * Awake check reads, then blocks input and runs the first call, which makes the player look at
 * ch_pig while it walks to step_exit. The next call clears the look target, the director and the
 * input block.
 */
using UnityEngine;


public class cutscene_pig_goes_away_graveyard : MonoBehaviour,Idirectable {
	public Game_Character ch_pig;
	public GameObject step_exit;
	string event_movie="pig_goes_away_graveyard";
	int movie_step = 0;
	bool rdy;
	public GameObject[]size_pivots;
	public AudioClip sfx_step1;
	public AudioClip sfx_step2;

	void Awake () {
		//ctrl storm not occur in tester
		if (root.get_event ("chestgrave")) {
			if (!root.get_event (event_movie)) {
				rdy = true;
				GameObject _nwf = Resources.Load<GameObject> ("pig_cript");
				ch_pig = Instantiate (_nwf).GetComponent<Game_Character> ();
				ch_pig.gameObject.GetComponent<Obj_sizeCalculator>().size_reference_y=size_pivots;
				ch_pig.PathFinder = root.player_script.PathFinder;
				ch_pig.sfx_step1 = sfx_step1;
				ch_pig.sfx_step2 = sfx_step2;


			}
		}
	}
	// Use this for initialization
	void Start () {
		if (rdy) {
			root.Input_blocked = true;
			root.current_cutscene_director = this;
			root.add_event (event_movie);
			continue_script ();
		}
	}
	void set_timer(float _t){
		Invoke ("continue_script",_t);
	}
	public void continue_script(){
		if (movie_step == 0) {
			ch_pig.gameObject.SetActive (true);
			root.player_script.set_look_follow_target (ch_pig.gameObject);
			ch_pig.set_as_director_target();
			ch_pig.walk_to (step_exit,false);
		} else {
			root.player_script.set_look_follow_target (null);
			root.current_cutscene_director=null;
			root.Input_blocked = false;
		}
		movie_step++;
	}
}
