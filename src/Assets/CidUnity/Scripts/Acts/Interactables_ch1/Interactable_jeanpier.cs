/*
 * Object that adds no behaviour beyond the base Start.
 */
using UnityEngine;
using UnityEngine.Audio;

using UnityEngine.UI;

public class Interactable_jeanpier : Interactable_object {

		public override void Start ()
		{
				
				base.Start ();
		}
	
}
