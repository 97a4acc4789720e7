/*
 * Holds the laser's state as two flags, beam on and ruby fitted. The beam is set from outside
 * through set_laser, and the ruby through check_ruby or a ruby combine. Examining picks one of
 * four lines from the two flags. While the beam is on, item use is routed to the refusal path, and
 * the ruby in particular gets a burned-hand line.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Int_laser : Interactable_object
{
	public Animator laser_anim;
	public Sprite spr_ruby;
	public bool laser_beam;
	public bool ruby;
	
	private string event_ruby_on_laser = "ruby_on_laser";
	
	private string[] noruby_if_on = new string[]{"laser_exam_on"};
	private string[] ruby_if_on = new string[]{"laser_exam_on_ruby"};
	private string[] ruby_if_off = new string[]{"laser_item"};
	
	private string[] diag_burnhand = new string[]{"laser_noitem"};
	
	public override void Start()
	{
	
	}
	
	public void check_ruby()
	{
		if (root.get_event(event_ruby_on_laser)) 
		{
			set_ruby ();
		}	
	}
	
	/// <summary>
	/// Writes both flags to the animator, so a ruby set earlier only shows once this runs.
	/// </summary>
	public void set_laser(bool _b)
	{
		laser_beam = _b;
		laser_anim.SetBool ("ruby", ruby);
		laser_anim.SetBool ("on", laser_beam);
	}
	
	public override void look_action ()
	{
		if(!laser_beam)
		{
			if (!ruby) 
			{	
				create_player_monologe (look_dialog, "cant_look"); 
			} else 
			{
				create_player_monologe (ruby_if_off, "cant_look"); 
			}
		} else
		{
			if (!ruby) 
			{	
				create_player_monologe(noruby_if_on, "cant_look"); 
			} else
			{
				create_player_monologe (ruby_if_on, "cant_look"); 
			}
		}
	}
	
	public override void use_with_item_selected ()
	{
		if (laser_beam) 
		{
			// With the beam on, the selected item is recorded and handed to current_user's refusal
			// routine instead of the normal combine check.
			Last_string_item_combine = root.inventory.Item_selected;
			current_user.check_walk_to_dont_use_item (this);
		} else 
		{
			base.use_with_item_selected ();
		}
	}
	
	public override void combine_with_items_selected ()
	{
		set_ruby ();
		grab_sound();
		// Records the ruby as fitted so check_ruby restores it on later loads.
		root.add_event(event_ruby_on_laser);	
	}
	
	private void set_ruby()
	{
		sp_render.sprite = spr_ruby;
		ruby = true;
	}
	
	public override void cant_use_item_action ()
	{
		if(Last_string_item_combine == "item_ruby")
		{
			create_player_monologe (diag_burnhand, null);
		}else 
		{
			base.cant_use_item_action ();
		}
	}
}
