/*
 * Actor that adds no behaviour beyond the base Start.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_gillman : Interactable_actor {

		public override void Start ()
		{
				base.Start ();
		}
	
}
