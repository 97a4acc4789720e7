/*
 * Runs a dog-door puzzle with three states: open, held shut with the cane, and secured with the
 * iron rod. Securing is stored as the root event "dogdoorsecured" so Start can restore it. Update
 * watches the player until the "passdogcomment" event exists and while no cutscene director is
 * running. While the player holds the door it checks the hold collider; otherwise it checks
 * whether the player has passed path_block. Either condition starts the dog cutscene.
 * cidcane_script's animation calls back into close_door and walk_to_hold.
 */
using UnityEngine;

public class Interactable_dog_house_door : Interactable_object {
    string event_secured = "dogdoorsecured";
    string trigger_close = "close";
    string trigger_open = "open";
    string trigger_secured = "secured";
    string event_pass_first_time = "passdogcomment";
    string textcomand_open = "open";
    string exam_close = "town_alley_dog_door_exam_locked";
    string exam_secured = "town_alley_dog_door_secured";
    string nograb_close = "town_alley_dog_door_nograb_lock";
    string nograb_secured = "town_alley_dog_door_nograb_secured";
    bool secured = false;
    /// <summary>
    /// While open, the cane is the accepted item; once closed, the iron rod is.
    /// </summary>
    bool open = true;
    /// <summary>
    /// True only while the player is holding the door shut; Update then checks the hold collider
    /// instead of path_block.
    /// </summary>
    bool check_col = false;
    public GameObject path_block;
    public GameObject dog_hotspot_obj;
    public GameObject fake_Cid_hold;
    public GameObject ambience_sound_close;
    public Animator door_anim;
    public Animator cid_hook;
    public cutscene_director dog_cutscene;
    public Collider2D col_hold_door;
    public Collider2D door_big_collider;
    public AudioClip sfx_close;
    public AudioClip sfx_open;
    public AudioClip sfx_rod;

    public bool Open {
        get { return open; }
        set { open = value; }
    }
    public bool Secured {
        get { return secured; }
        set { secured = value; }
    }
    /// <summary>
    /// Restores the secured state on load without running base.Start, including the locked look
    /// text and closed ambience.
    /// </summary>
    public override void Start() {
        if (root.get_event(event_secured)) {
            close_door();
            look_dialog = new string[] { exam_secured };
            door_anim.SetTrigger(trigger_secured);
            secured = true;
            ambience_sound_close.SetActive(true);
        }

    }

    public override void use_with_item_selected() {
        if (open) {
            check_combination("cane", 1);
        }
        else {
            check_combination("iron_rod", 1);
        }
    }
    /// <summary>
    /// Iron rod: releases the hold first, then runs the normal use. Cane: blocks input, shows the
    /// hook animation object, hides the player body and enables the large door collider; the hook
    /// animation then calls back through cidcane_script.
    /// </summary>
    public override void use_item_action() {
        if (Last_string_item_combine == "iron_rod") {
            end_hold();
            base.use_item_action();
        }
        else {
            root.Input_blocked = true;
            cid_hook.gameObject.SetActive(true);
            root.player_script.hide_body();
            door_big_collider.enabled = true;
            print("collider on");
        }
    }
    /// <summary>
    /// A closed but unsecured door gives its own line for a wrong item; every other state falls
    /// back to the base refusal.
    /// </summary>
    public override void cant_use_item_action() {
        if (!open && !secured) {
            create_player_monologe(new string[] { "town_alley_dog_door_item_wrong_secure" }, null);
        }
        else {
            base.cant_use_item_action();
        }
    }
    public void sound_close() {
        music_manager.play_sound(sfx_close);
    }
    public void sound_open() {
        ambience_sound_close.SetActive(false);
        music_manager.play_sound(sfx_open);
    }
    /// <summary>
    /// Hides the dog hotspot and switches the door to closed texts; called from the hook animation
    /// and when restoring a secured door.
    /// </summary>
    public void close_door() {
        dog_hotspot_obj.SetActive(false);
        door_anim.SetTrigger(trigger_close);
        open = false;
        text_command_display_use = textcomand_open;
        cant_use_dialog = new string[] { nograb_secured };
    }

    /// <summary>
    /// Cane: closes the door, then after 0.5 s walk_to_hold, which after another 0.5 s starts the
    /// hold. Iron rod: check_col is cleared first so Update stops testing the hold collider. The
    /// event is recorded, texts switch to secured, one rod is consumed and the large collider is
    /// disabled after the base completion.
    /// </summary>
    public override void complete_use_item_action() {
        if (Last_string_item_combine == "cane") {
            door_anim.SetTrigger(trigger_close);
            open = false;
            text_command_display_use = textcomand_open;
            cant_use_dialog = new string[] { nograb_close };
            Invoke("walk_to_hold", 0.5f);
        }
        else if (Last_string_item_combine == "iron_rod") {
            check_col = false;
            door_anim.SetTrigger(trigger_secured);
            root.add_event(event_secured);
            secured = true;
            end_use_item_dialog = new string[] { "town_alley_dog_door_item_rod" };
            text_command_display_use = textcomand_open;
            cant_use_dialog = new string[] { nograb_secured };
            look_dialog = new string[] { exam_secured };
            root.remove_item("iron_rod", 1);
            music_manager.play_sound(sfx_rod);
            base.complete_use_item_action();
            door_big_collider.enabled = false;
        }
    }
    /// <summary>
    /// Clears the user's pending action so arriving at walk_position does not trigger another
    /// object action.
    /// </summary>
    public void walk_to_hold() {
        current_user.clean_character_actions();
        current_user.walk_to(walk_position);
        Invoke("animate_hold", 0.5f);
    }
    /// <summary>
    /// Turns on hold checking and returns control to the player, who now stands in the fake holding
    /// pose.
    /// </summary>
    void animate_hold() {
        look_dialog = new string[] { exam_close };
        ambience_sound_close.SetActive(true);
        check_col = true;
        current_user.hide_body();
        fake_Cid_hold.SetActive(true);
        root.Input_blocked = false;
    }
    void end_hold() {
        current_user.show_body();
        fake_Cid_hold.SetActive(false);

    }
    public void open_door() {
        sound_open();
        door_anim.SetTrigger(trigger_open);
    }
    public bool isSecured() {
        return secured;
    }
    void Update() {
        if (!root.get_event(event_pass_first_time) && root.current_cutscene_director == null) {
            if (check_col) {
                // Stepping out of the hold area lets go of the door, so the dog comes out.
                if (!col_hold_door.OverlapPoint(current_user.transform.position)) {
                    end_hold();
                    start_dog_secuence();
                }
            }
            else {
                // Any player position right of path_block's x starts the sequence.
                if (root.player_script.transform.position.x > path_block.transform.position.x) {
                    start_dog_secuence();
                }
            }
        }
    }
    /// <summary>
    /// Stops hold checking and any player walk before the cutscene. The pass event is recorded only
    /// when the door is secured, so with an unsecured door the sequence can start again.
    /// </summary>
    void start_dog_secuence() {
        check_col = false;
        root.Input_blocked = true;
        root.player_script.clean_character_actions();
        root.player_script.cancel_walk();
        dog_cutscene.play_cutscene();
        if (secured) {
            root.add_event(event_pass_first_time);
        }
    }
}
