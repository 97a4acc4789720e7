using UnityEngine;

public class ch2_end_graveyard : MonoBehaviour {
	public GameObject[] resizers;
	public GameObject step_exit;
	public GameObject vm_monster;
	Game_Character ch_mang;
	Game_Character ch_foxy;
	Game_Character ch_wal;

	public AudioClip sfx_step1;
	public AudioClip sfx_step2;

	private bool movie_rdy;//in tester case, the movie chester has skiped the storn

	void Awake () {
		//ctrl storm not occur in tester
		movie_rdy= root.get_event("ch2_end_movie");
		if (!movie_rdy) {
			return;
		}
		//tester skip this movie, but start will be called and crash
		GameObject _nwf = Resources.Load<GameObject> ("foxy_graveyard");
		ch_foxy = Instantiate (_nwf).GetComponent<Game_Character> ();
		// Both prefabs must carry Obj_sizeCalculator, or GetComponent returns null and this line
		// throws.
		ch_foxy.gameObject.GetComponent<Obj_sizeCalculator> ().size_reference_y = resizers;

		_nwf = Resources.Load<GameObject> ("wal_graveyard");
		ch_wal = Instantiate (_nwf).GetComponent<Game_Character> ();
		ch_wal.gameObject.GetComponent<Obj_sizeCalculator>().size_reference_y=resizers;

		ch_foxy.look_left ();
		ch_wal.look_left ();
		//reasign pathfinder from main grid
		ch_wal.PathFinder = root.player_script.PathFinder;
		ch_foxy.PathFinder = root.player_script.PathFinder;
		//test monstert
		vm_monster.SetActive(false);
		//assign steps
		ch_foxy.sfx_step1=sfx_step1;
		ch_foxy.sfx_step2=sfx_step2;
		ch_wal.sfx_step1=sfx_step1;
		ch_wal.sfx_step2=sfx_step2;
	}
	void Start () {
		if (!movie_rdy) {
			return;
		}
		ch_foxy.walk_to(step_exit,false);
		ch_wal.walk_to(step_exit,false);

		root.Input_blocked = true;

		// Cid starts walking at 2 s and the scene changes at 3 s, so his walk is cut short by the
		// fade.
		Invoke ("cid_walk", 2);
		Invoke ("change_scene",3);
	}
	void cid_walk(){
		root.player_script.walk_to (step_exit,false);
	}
	void change_scene(){
		root.set_screen_fade ();
		root.player_spawn = "step_position_romeros";
		root.change_scene ("town_front_tabern",true,true);
	}
}
