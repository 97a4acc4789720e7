/*
 * Keeps the wildlife photo pile from being used once the player holds the love letter, or once the
 * broken-staff event is set, which also swaps in a different refusal line.
 */
using UnityEngine;

public class RinoPhoto_change_use_on_events : MonoBehaviour 
{
	private Interactable_object script_go;
	
	private void Start () 
	{
		script_go = GetComponent<Interactable_object> ();
		
		if(script_go == null)
		{
			return;
		}
		
		bool staff_broken = root.get_event ("rinobrokenstaff");
		
		if(root.get_item ("rino_love_letter") != null || staff_broken)
		{
			script_go.can_be_use = false;
		}
		
		if(staff_broken)
		{
			script_go.cant_use_dialog = new string[]{"wildlife_photo_pile_nograb_b"};
		}
	}
	
}
