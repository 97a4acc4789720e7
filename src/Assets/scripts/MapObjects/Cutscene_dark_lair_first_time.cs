/*
 * Plays a first-visit scene as a series of player monologues cut from ranges of the inherited
 * lines array. Each continue_script call advances one stage and may turn the player or the dark
 * character first. While the scene runs, the object registers itself as the current director, and
 * it releases that role at the sixth stage.
 */
using UnityEngine;

public class Cutscene_dark_lair_first_time : cutscene_first_time, Idirectable
{
	private string[] lines_1;
	public Interactable_darkalberto dark;
	public GameObject bookshelft_center;
	private int movie_step;

	public Cutscene_dark_lair_first_time ()
	{
		
	}
			
	public override void play_cutscene()
	{
		root.current_cutscene_director = this;
		continue_script();
		
		// The event is saved as the scene starts, not when it finishes.
		if (save_event)
		{
			root.add_event( event_name);
		}
	}
		
	private void create_lines (int _indx, int _lastindex)
	{
		// Both bounds are 1-based and inclusive. For example, create_lines(8, 11) becomes 7..10,
		// builds a 4-element array and copies lines[7] through lines[10].
		_indx--;
		_lastindex --;
		
		lines_1 = new string[(_lastindex-_indx)+1];
		
		for (int i = 0; i < lines_1.Length; i++)
		{
			lines_1[i] = lines[i + _indx];
		}
		
		
		root.create_player_monologe(lines_1, null);
	}
	
	public void continue_script ()
	{
		// movie_step starts at 0, so the first call plays stage 1. Calls after stage 6 match no
		// case and do nothing.
		movie_step++;
		
		switch (movie_step)
		{
			case 1:
				create_lines (1, 6);
				break;
			
			case 2:
				root.player_script.look_at(bookshelft_center);
				create_lines (7, 7);
				break;
			
			case 3:
				dark.look_left ();
				root.player_script.copy_direction(respawn_point);
				create_lines (8, 11);
				break;
			
			case 4:
				dark.look_rigth();
				create_lines (12, 20);
				break;
			
			case 5:
				dark.look_left ();
				create_lines (21, 22);
				break;
			
			case 6:
				root.current_cutscene_director = null;
				dark.look_rigth ();
				create_lines (23, 24);
				break;
		}
	}
}
