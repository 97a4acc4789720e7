/*
 * Interactable object that adds nothing beyond calling the base Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Interactable_hammerman : Interactable_object
{
	public override void Start()
	{
		base.Start ();
	}
}
