/*
 * Makes a scene object clickable and reacts to the player's verbs. choose_action routes "grab",
 * "use_item", "cant_use_item", "look" and "talk" to virtual handlers, and a selected inventory
 * item sends clicks into the combine checks. Grab and use flows block input, then start either a
 * buffered opening monologue or the actor's animation. Later steps add items, record events, hide
 * the object or exit a door, and unblock input. Hover handlers write the localized name, or a "use
 * X with Y" phrase, to the mouse text. current_user must be set before any handler that animates
 * the actor.
 */
using UnityEngine;
using System.Collections.Generic;

public class Interactable_object : MonoBehaviour 
{

    public bool animate_combine_item = true;
    public bool disapear_when_grabed = true;

    public bool walk_to_use = true;
    public bool walk_to_talk = true;

    public GameObject depth_pointer;
    public GameObject center_pointer;
    public GameObject walk_pointer;

    public GameObject hotspot_indicator;
    public SpriteRenderer hotspot_renderer;

    public SpriteRenderer sp_render;

    public  Sprite sp_replace_grab;

    /// <summary>
    /// use_action can start a grab only when this is true; otherwise it falls into the refusal
    /// lines, and Use_animation reports "talk".
    /// </summary>
    public bool can_be_use = false;
    public bool can_talk = true;
    public bool walk_to_look = false;
    public bool is_door = false;
    public bool door_fade = true;
    public bool door_cant_skip = false;

    public bool remove_combine_item = false;

    public List<Talk_item> talk_items;

    public bool door_autoname = true;
    public string display_name = "Object";
    public string use_animation = "grab";
    public string look_animation = "talk";
    public string talk_animation = "talk";

    public string grab_id = "none";
    public string combine_id = "none";


    public string[] look_dialog;

    /// <summary>
    /// look_action plays these instead of look_dialog once quantity has reached zero, provided the
    /// array is non-empty.
    /// </summary>
    public string[] look_dialog_no_quantity;

    public string[] start_use_dialog;
    public string[] end_use_dialog;

    public string[] start_use_item_dialog;
    public string[] end_use_item_dialog;

    public string[] cant_use_dialog;
    public string[] cant_talk_dialog;

    /// <summary>
    /// When door_autoname is set, Display_name localizes this id instead of display_name.
    /// </summary>
    public string door_destination = "none";
    public string door_start_step_name = "none";
    public NodeGrid exit_route;
    public GameObject exit_route_position;


    public string text_command_display_use = "grab";
    public string text_command_display_lookat = "lookat";
    public string text_command_display_talkto = "talkto";

    public string text_command_display_combine_first = "use";
    public string text_command_display_combine_second = "with";

    /// <summary>
    /// Stock left on the object. grab_item takes grab_quantity per grab; reaching zero records
    /// grab_event and may hide the object.
    /// </summary>
    public int quantity = 1;

    public int grab_quantity = 1; // How many was grabbed
    public int max_quantity_on_inventory = 100;

    /// <summary>
    /// When true, a full grab adds items without lowering quantity, so the object never runs out
    /// that way.
    /// </summary>
    public bool unlimited_quantity = false;
    /// <summary>
    /// If left at "none", check_start_disapear replaces it with grab_id.
    /// </summary>
    public string grab_event = "none";
    public string look_event = "none";

    public AudioClip sfx_grab;

    public cutscene_director exit_director;

    private string last_string_display;
    /// <summary>
    /// Every call to check_item_selected_vs_string sets this to the selected inventory id, whether
    /// or not it matched; the refusal handlers read it.
    /// </summary>
    private string last_string_item_combine;

    /// <summary>
    /// A door with door_autoname is named after the localized text of its destination id.
    /// </summary>
    public string Display_name 
    {
        get
        {
            if (is_door && door_autoname)
                return root.get_localized_text(door_destination);

            return root.get_localized_text(display_name);
        }
    }
    public string Text_command_display_combine_first
    {
        get { return root.get_localized_text(text_command_display_combine_first); }
    }

    public string Text_command_display_combine_second
    {
        get { return root.get_localized_text(text_command_display_combine_second); }

    }

    public string Text_command_display_use
    {
        get { return root.get_localized_text(text_command_display_use); }

    }
    public string Text_command_display_lookat
    {
        get { return root.get_localized_text(text_command_display_lookat); }
    }

    public string Text_command_display_talkto
    {
        get { return root.get_localized_text(text_command_display_talkto); }
    }

    /// <summary>
    /// Returns "talk" for objects that cannot be used, whatever use_animation holds.
    /// </summary>
    public string Use_animation
    {
        get
        {
            if (can_be_use)
                return use_animation;
            else
                return ("talk");
        }
    }

    public Vector3 walk_position
    {
        get
        {
            return walk_pointer.transform.position;
        }
    }

    public Vector3 look_position
    {
        get
        {
            return center_pointer.transform.position;
        }
    }

    /// <summary>
    /// The actor the handlers animate. choose_action sets it, and so does OnMouseUpAsButton before
    /// a combination is tried.
    /// </summary>
    [HideInInspector]
    public Game_Character current_user;

    /// <summary>
    /// Index of the next generic refusal line. It resets to 0 whenever generic_no_type switches
    /// between "grab" and "use_item", so each kind restarts its own cycle.
    /// </summary>
    private int generic_no_counter = 0;

    private string generic_no_type = null;


    public string Last_string_item_combine
    {
        get { return last_string_item_combine; }
        set { last_string_item_combine = value; }
    }


    private AchievementsEventClick achievementsEventClick;

    /// <summary>
    /// AchievementsEventClick is optional, and choose_action checks it for null before using it.
    /// </summary>
    public void Awake()
    {
        if (hotspot_indicator != null)
            hotspot_renderer = hotspot_indicator.GetComponent<SpriteRenderer>();

        sp_render = GetComponent<SpriteRenderer>();

        achievementsEventClick = GetComponent<AchievementsEventClick>();
    }
	// Use this for initialization
	public virtual void 
        Start () 
    {
        check_start_disapear();
	}

    /// <summary>
    /// Keeps a taken item gone when the scene is entered again. If the item's grab event is already
    /// recorded, stock drops to 0, and the object hides or swaps its sprite.
    /// </summary>
    public virtual void check_start_disapear()
    {
        if (check_grab_id())
        {
            if (grab_event == "none")
                grab_event = grab_id;

            if (root.get_event(grab_event) == true)
            {
                quantity = 0;
                check_if_item_should_disapear();
            }
        }
    }

    public void  animate_end_use()
    {
        current_user.animate("end_grab");
    }

    public bool check_grab_id()
    {
        if (grab_id == "none")
            return (false);

        return (true);
    }

    /// <summary>
    /// An unknown action string matches no case and does nothing beyond the achievement
    /// notification.
    /// </summary>
    public void choose_action(string _action, Game_Character _actor)
    {
        current_user = _actor;

        if(achievementsEventClick!=null)
            achievementsEventClick.EventClick(_action);

        switch (_action)
        {
            case ("grab"):
                
                use_action();
                break;

            case ("use_item"):

                use_item_action();

                break;
            case ("cant_use_item"):

                cant_use_item_action();

                break;
            case ("look"):

                look_action();

                break;

            case ("talk"):

                talk_action();

                break;
        }
    }

    /// <summary>
    /// Compares the selected inventory item with _str. As a side effect, it stores the selection in
    /// Last_string_item_combine.
    /// </summary>
    public virtual bool check_item_selected_vs_string(string _str)
    {
        Last_string_item_combine = root.inventory.Item_selected;

        if (root.inventory.Item_selected == _str)
            return (true);

        return (false);
    }

    public virtual void use_with_item_selected()
    {
        check_combination(combine_id);
    }

    /// <summary>
    /// Accepts any of several item ids. The first id that is selected, exists in the inventory and
    /// has at least _q units makes the actor walk over and use it; if remove_combine_item is set,
    /// _q units are also removed. If no id qualifies, the actor gets the refusal walk instead.
    /// </summary>
    public virtual void check_combinations(string[] _combine_array, int _q = 1)
    {
        foreach (string _str in _combine_array)
        {
            if (check_item_selected_vs_string(_str) == true)
            {
                Inventory_item itm;

                itm = root.get_item(Last_string_item_combine);

                if (itm == null)
                    continue; // continue loop, item not found

                if (itm.quantity < _q)
                    continue; // Quantity not enough, continue loop

                current_user.check_walk_to_use_item(this);

                if(remove_combine_item == true)
                    root.remove_item(_str, _q);

                return; // loop succeded, return;
            }
        }

        current_user.check_walk_to_dont_use_item(this);
    }

    /// <summary>
    /// Single-id form that reports success. Unlike check_combinations, a matching id whose item is
    /// missing or short of _q returns false without the refusal walk. Only a selection that does
    /// not match triggers check_walk_to_dont_use_item.
    /// </summary>
    public virtual bool check_combination(string _combine_id, int _q = 1)
    {
        if (check_item_selected_vs_string(_combine_id) == true)
        {
            Inventory_item itm;

            itm = root.get_item(Last_string_item_combine);

            if (itm == null)
                return (false); // item not found
            if (itm.quantity < _q)
                return (false); // Quantity not enough


            current_user.check_walk_to_use_item(this);

            if (remove_combine_item == true)
                root.remove_item(_combine_id, _q);

            return (true);
        }

        current_user.check_walk_to_dont_use_item(this);

        return (false);

    }

    public virtual void combine_with_items_selected()
    {
        grab_item();
    }



    public virtual void use_door()
    {

    }

    /// <summary>
    /// A grab goes ahead only if the object is usable, the inventory holds less than
    /// max_quantity_on_inventory of grab_id, and stock remains.
    /// </summary>
    public virtual void use_action()
    {
        if (can_be_use == true
            && check_item_max_on_inventory() == false
            && quantity > 0)
        {
            root.Input_blocked = true;

            // On a first attempt with start lines, those lines play and the object is buffered in
            // root.buffered_interactable. While any buffer is set, the lines are skipped and the
            // use animation plays directly.
            if (start_use_dialog != null && start_use_dialog.Length > 0 &&
                root.buffered_interactable == null)
            {
                create_start_monologue(start_use_dialog);
                return;
            }

            current_user.animate(use_animation);
        }
        else 
        {
            if (generic_no_type != "grab")
            {
                generic_no_type = "grab";
                generic_no_counter = 0;
            }

            // Refusal path for grabs. At counter 0, cant_use_dialog plays with "cant_grab" as the
            // auxiliary line when the verb is still "grab" or lines exist. Example: with an empty
            // cant_use_dialog and the default verb, the first failure takes this path and sets the
            // counter to 1, so the next failure plays generic_no1.
            if(generic_no_counter == 0)
            {
                if (text_command_display_use == "grab"
                    ||
                    cant_use_dialog.Length > 0)
                {
                    create_player_monologe(cant_use_dialog, "cant_grab");

                    if (cant_use_dialog.Length == 0)
                        generic_no_counter++;

                    return;
                }
            }

            generic_no();
        }
    }

    /// <summary>
    /// Finishing step of a use. A non-door hands over the item and plays end_grab; a door makes the
    /// actor exit.
    /// </summary>
    public virtual void complete_use_action()
    {
        if (is_door == false)
        {
            grab_item();
            current_user.animate("end_grab");
        }
        else
        {                
            current_user.exit_door();
        }
    }

    /// <summary>
    /// Unblocks the input that use_action blocked, then plays end_use_dialog.
    /// </summary>
    public virtual void end_use_action()
    {
        root.Input_blocked = false;

        create_player_monologe(end_use_dialog);
    }

    public virtual void use_item_action()
    {
        root.Input_blocked = true;

        // With animation off, the combine jumps straight to its end step and unblocks input.
        // complete_use_item_action is not called, so no item is grabbed on this path.
        if (animate_combine_item == false)
        {
            end_use_item_action();
            return;
        }

        if (start_use_item_dialog != null && start_use_item_dialog.Length > 0 &&
            root.buffered_interactable == null)
        {
            create_start_monologue(start_use_item_dialog);
            return;
        }

        current_user.animate(use_animation);
    }

    /// <summary>
    /// While root.buffered_interactable is set, use_action and use_item_action skip their opening
    /// lines.
    /// </summary>
    public virtual void create_start_monologue(string[] _lines)
    {
        root.buffered_interactable = this;
        create_player_monologe(_lines);
    }

    public virtual void animate_use()
    {
        current_user.animate(use_animation);
    }

    /// <summary>
    /// Picks a reply to a rejected item, in this order: fixed lines for a few item and object
    /// pairs; then an item-specific "&lt;item&gt;_generic_no" description if root finds one;
    /// otherwise a rotating generic refusal of type "use_item".
    /// </summary>
    public virtual void cant_use_item_action()
    {
        if (Last_string_item_combine == "glue_rino_pic")

            create_player_monologe(new string[]{"glue_rino_pic_item"});
        else
        if (display_name == "town_alley_ruffo_")
        {
            create_player_monologe(new string[] { "town_alley_ruffo_grrr" });
        }
        else
        if (display_name == "glue_bucket" &&
            Last_string_item_combine == "letter")
        {
            create_player_monologe(new string[] 
                { "glue_bucket_item_love_letter_1", "glue_bucket_item_love_letter_2" });
        }
        else
        if (display_name == "croco_guard" &&
            Last_string_item_combine == "metal_horse")  // Metal horse becomes a toy
        {
            create_player_monologe(new string[] { "guards_item_metalhorse" });
        }
        else
        if (root.create_description_monologue(Last_string_item_combine + "_generic_no", "_")==false)
        {

            if (generic_no_type != "use_item")
            {
                generic_no_type = "use_item";
                generic_no_counter = 0;
            }

            generic_no();
        }
    }

    /// <summary>
    /// Plays _dialog and returns true only when the last compared item is _item_name.
    /// </summary>
    public bool check_special_cant_use_item_dialog(string _item_name, string[] _dialog)
    {
        if (Last_string_item_combine == _item_name)
        {
            create_player_monologe(_dialog);
            return (true);
        }

        return (false);
    }

    /// <summary>
    /// Plays generic_noN, where N is the current counter, then advances the counter. Once N passes
    /// MAX_GENERIC_NO it wraps to 0, so ids 0 through MAX_GENERIC_NO rotate. For example, with a
    /// maximum of 2 the lines go 0, 1, 2, 0.
    /// </summary>
    public void generic_no()
    {
        generic_one_liner("generic_no" + (generic_no_counter++).ToString());

        if (generic_no_counter > constNames.MAX_GENERIC_NO)
            generic_no_counter = 0;
    }


    public virtual void complete_use_item_action()
    {
        combine_with_items_selected();
        current_user.animate("end_grab");
    }

    public virtual void end_use_item_action()
    {
        root.Input_blocked = false;
        create_player_monologe(end_use_item_dialog);
    }

    /// <summary>
    /// Grabs can be partial. With quantity 3 and grab_quantity 2, the first grab adds 2 and leaves
    /// 1. The next grab adds the remaining 1 and sets quantity to 0, which records grab_event and
    /// checks whether the object disappears. The sound plays whenever grab_id is set, even when no
    /// stock is left.
    /// </summary>
    public virtual void grab_item()
    {
        if (check_grab_id() == true)
        {
            if (quantity >= grab_quantity)
            {
            root.add_item(grab_id, grab_quantity);

            if (!unlimited_quantity)
                quantity -= grab_quantity;
            }
            else if (quantity > 0)
            {
                root.add_item(grab_id, quantity);
                quantity = 0;
            }

            grab_sound();

            if (quantity <= 0)
            {
                root.add_event(grab_event);
                check_if_item_should_disapear();
            }
        }
    }

    /// <summary>
    /// Plays the object's own clip if one is assigned, otherwise the shared grab sound from
    /// root.Obj_repo.
    /// </summary>
    public virtual void grab_sound(  )
    {
        if (sfx_grab != null)
            music_manager.play_sound(sfx_grab);
        else
            music_manager.play_sound(root.Obj_repo.sfx_grab_item);
    }

    /// <summary>
    /// When talking is allowed, this base method does nothing; it is virtual so a derived class can
    /// respond.
    /// </summary>
    public virtual void talk_action()
    {
        if (can_talk == true)
        {
        }
        else
            create_player_monologe(cant_talk_dialog, "cant_talk");
    }

    public virtual void look_action()
    {
        // The look event is recorded on every look, before any dialog plays.
        if (look_event != "none")
            root.add_event(look_event);

        if(look_dialog_no_quantity != null &&
            quantity<=0 &&
            look_dialog_no_quantity.Length >0)
        {
            create_player_monologe(look_dialog_no_quantity, "cant_look");
            return;
        }

        create_player_monologe(look_dialog, "cant_look");
    }

    private void generic_one_liner(string _line)
    {
        root.generic_one_liner(_line);
    }



    public void create_player_monologe(string[] _lines, string _aux_line = null)
    {
        root.create_player_monologe(_lines, _aux_line);
    }

    public void check_if_item_should_disapear()
    {
        if (disapear_when_grabed && quantity <= 0)
            disapear();
    }

    /// <summary>
    /// Returns true only when the inventory already holds grab_id at or above
    /// max_quantity_on_inventory. A missing item returns false.
    /// </summary>
    public  bool check_item_max_on_inventory()
    {
        if(root.get_item(grab_id)!=null)

        if (root.get_item(grab_id).quantity >= max_quantity_on_inventory)
            return (true);

        return (false);
    }

    /// <summary>
    /// If a replacement sprite is set, it swaps to it and the object stays in the scene; otherwise
    /// the whole GameObject is deactivated.
    /// </summary>
    public void disapear()
    {
        if (sp_replace_grab != null)
            sp_render.sprite = sp_replace_grab;
        else
            gameObject.SetActive(false);
    }

   

    /// <summary>
    /// Replays the hover logic to refresh the mouse text and root.last_interactable_Object_over.
    /// </summary>
    public void ResetMouseEnter()
    {
        OnMouseEnter();
    }


    //OnMouseEnter
    public virtual void special_mouseenter_function()
    {
    }

	/// <summary>
	/// Records this as the hovered object and builds the hover text. A door shows the exit arrow,
	/// but if an item is selected it returns before any text is set. Other objects with a selected
	/// item show a combine phrase: localized "use", the item name, "with" and Display_name, joined
	/// by spaces. On mobile the text is built but not displayed.
	/// </summary>
	void OnMouseEnter() 
    {
        special_mouseenter_function();

        root.last_interactable_Object_over = this;

        last_string_display = Display_name;

        if (is_door)
        {
            if (root.inventory.has_item_selected())
                return;

            root.player_script.display_exit_arrow(this);
        }
        else
        if (root.inventory.has_item_selected())
        {
            last_string_display = Text_command_display_combine_first +
                            " " +
                            root.get_localized_text(root.inventory.Item_selected) +
                            " " +
                            Text_command_display_combine_second +
                            " " +
                            Display_name;
        }

        if (!root.mobile)
            root.text_manager.txt_mouse.Text = last_string_display;
	}

    //OnMouseExit
	void OnMouseExit() 
    {
        // Clears the hovered reference only if no other object has already claimed it.
        if (root.last_interactable_Object_over == this)
        {
            root.last_interactable_Object_over = null;
        }

        last_string_display = Display_name;

        if (is_door)
        {
            if (root.inventory.has_item_selected())
                return;

            root.mouse_pointer.display_exit(false);
        }
        else
        if (root.inventory.has_item_selected())
        {
            last_string_display = Text_command_display_combine_first +
                            " " +
                            root.get_localized_text(root.inventory.Item_selected) +
                            " " +
                            Text_command_display_combine_second +
                            " " +
                            Display_name;
        }

        // Rebuilds the string the same way OnMouseEnter does and passes it to clear.
        root.text_manager.txt_mouse.clear(last_string_display);
    }

	/// <summary>
	/// With an item selected, a door forwards the click to the player input controller, and any
	/// other object tries the combination as the player. With no item selected, the player selects
	/// this object.
	/// </summary>
	void OnMouseUpAsButton() 
    {
        if (root.inventory.has_item_selected())
        {
            
            if (is_door)
            {
                root.player_input_controller.player_click();
                return;
            }


            current_user = root.player_script;
            use_with_item_selected();
        }
        else 
        {
            root.player_script.select_interactable_object(this);    
        }
    }

}
