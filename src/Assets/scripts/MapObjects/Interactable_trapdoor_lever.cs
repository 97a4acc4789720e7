using UnityEngine;

// The lever of the castle's trapdoor: used for real in the trapdoor cutscene, it opens the trapdoor and,
// once the cutscene's lines are said, lets the director take Cid through the door
public class Interactable_trapdoor_lever : Interactable_object
{
	public Animator lever_anim;
	public GameObject trapdoor_open;
	public AudioClip sfx_lever;
	public Cutscene_Director_release_trapdoor director;

	private bool opening;

	public void use_it_for_real ()
	{
		if (lever_anim != null)
			lever_anim.SetTrigger ("use");

		if (sfx_lever != null)
			music_manager.play_sound (sfx_lever);

		if (trapdoor_open != null)
			trapdoor_open.SetActive (true);

		opening = true;
	}

	void Update ()
	{
		// Waits until the text manager stops talking, so go_door runs only after the lines are
		// said. Clearing opening first makes it fire once per use.
		if (opening && !root.text_manager.talking)
		{
			opening = false;
			director.go_door ();
		}
	}
}
