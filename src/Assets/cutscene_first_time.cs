/*
 * Plays a player monologue once, at scene start, while the named event is unrecorded.
 * prepare_cutscene may move the player to a respawn point and build numbered line keys.
 * play_cutscene then hands the lines to root and, when save_event is set, records the event.
 */
using UnityEngine;

public class cutscene_first_time : MonoBehaviour {
	
	public bool auto_line;
	public GameObject respawn_point;
	public GameObject[] extra_obj;
	public string[] lines;
	
	public string event_name = string.Empty;
		
	public bool save_event = true;
	public string autoline_text;
	public int autoline_max;
	
	
	public virtual void Start () {
	if(!root.get_event(event_name))
		{
		
		prepare_cutscene();
			play_cutscene();
		
		}
	}
	public virtual void prepare_cutscene()
	{
		if(respawn_point != null)
		{
			root.player_script.transform.position = respawn_point.transform.position;
			root.player_script.copy_direction(respawn_point);
		}
		if (auto_line)
		{lines = new string[autoline_max];
			
		// With autoline_text "x" and autoline_max 3, the keys are x1, x2 and x3, and they replace
		// any lines set in the inspector.
		for(int i = 1; i <= autoline_max; i ++) {
			lines[i-1] = autoline_text + i;
		}
		}
		
	
	}
	
public virtual void play_cutscene()
	{
		
		root.create_player_monologe(lines);


		if(save_event)
			root.add_event(event_name);
		
	}
}
