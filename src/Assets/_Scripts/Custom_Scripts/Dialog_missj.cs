/*
 * Runs one character's conversation and a short scripted sequence. The sequence starts when the
 * conversation is at final_level and door.check_door() returns true. check_branches_events runs
 * from Start before base.Start. It copies saved events into branches, shows either the desk or the
 * floor agenda object, and sets the actor's "book" animator flag. The sequence is driven by a step
 * counter: start_movie makes this object root's cutscene director, and every continue_script call
 * runs the current step and then increments movie_step. Steps 0 to 2 schedule the next call with
 * Invoke. Step 3 sets no timer, so the next call has to come from outside this class. Step 4
 * clears the director.
 */
using UnityEngine;

// El teléfono no sirve
// Y agenda en puerta y en suelo
public class Dialog_missj : Dialog_tree, Idirectable {
    public GameObject agenda_desc;
    public GameObject agenda_floor;
    public Interactable_mayor_office_door door;
    /// <summary>
    /// This selects the case in continue_script. It is incremented after every call, so any value
    /// above 4 matches no case and does nothing.
    /// </summary>
    int movie_step = 0;
    public AudioClip sfx_open;
    public AudioClip sfx_close;
    public Game_Character foxy;
    public Interactable_foxy_mh foxy_script;
    public GameObject step_foxy;
    /// <summary>
    /// Step 3 stores the character's position here before moving it to step_foxy, then walks it
    /// back to the stored point.
    /// </summary>
    Vector2 foxy_dest_walk;

    /// <summary>
    /// agenda_fell and agenda_mod are used both as event names and as branch names. see_trofy is a
    /// branch only; it is set from the "cursedtrophy" event.
    /// </summary>
    string agenda_fell = "agendafell";
    string agenda_desk = "agendad";
    string agenda_mod = "agendamod";
    string see_trofy = "st";
    string read_book = "read";
    string stop_read_book = "noread";

    public Dialog_missj() {
    }

    public override void Start() {
        check_branches_events();
        base.Start();
    }

    public void check_door() {
        // Both conditions must hold. The level check comes first, so check_door is only asked once
        // the conversation has reached final_level.
        if (actual_level == final_level && door.check_door()) {
            dialog_actor.body.SetBool("phone", false);
            start_movie();
        }
    }

    public override void check_branches_events() {
        base.check_branches_events();
        //Set door timer
        check_door();
        //agenda in the floor once player has released it
        if (root.get_event(agenda_fell)) {
            // Switching branches moves the conversation from the desk variant of item A to the
            // fallen variant.
            set_branch(agenda_fell, true);
            set_branch(agenda_desk, false);           
            agenda_desc.SetActive(false);
            // The floor agenda is only shown while the mayors_agenda event is unset. The desk
            // agenda is hidden either way.
            if (!root.get_event("mayors_agenda")) {
                agenda_floor.SetActive(true);
            }
            dialog_actor.body.SetBool("book", false);
        } else {
            //agenda in desk
            agenda_desc.SetActive(true);           
            agenda_floor.SetActive(false);
            dialog_actor.body.SetBool("book", true);
            //Agenda ha modificat
            if (root.get_event(agenda_mod)) {
                // agenda_mod takes priority over agenda_desk, so only one of the two desk branches
                // is set.
                set_branch(agenda_mod, true);
            } else {
                set_branch(agenda_desk, true);
            }
        }
        if (root.get_event("cursedtrophy")) {
            set_branch(see_trofy, true);
        }
    }

    //Arbol de diálogos definidos con los parámetros
    public override void create_tree() {
        //Intro
        selected_item = new Dialog_item("diag_missj_intro_", 1, 2, "none", "none", "none", "none");
        starting_dialog = selected_item;
        //A
        selected_item = new Dialog_item("diag_missj_a_", 1, 15, "none", "none", "none", agenda_desk);
        // The fifth generated line becomes a one-second reading pause that cannot be skipped. The
        // index assumes the 1–15 range produces at least five entries.
        selected_item.dialog_sequence[4].talk_animation = read_book;
        selected_item.dialog_sequence[4].skip_able = false;        
        selected_item.dialog_sequence[4].time = 1;
        items.Add(selected_item);
        //A ALT
        selected_item = new Dialog_item("diag_missj_a_", 1, 5, "none", "none", "none", agenda_fell);
        // The fallen-agenda variant keeps item A's prefix and replaces only the key of its fifth
        // line.
        selected_item.dialog_sequence[4].dialog = "diag_missj_a_alt_5";
        items.Add(selected_item);

        //A REPLACE
        selected_item = new Dialog_item("diag_missj_a_replace_", 1, 10, "none", final_level, "none", agenda_mod);
        // This item goes to final_level and records cidcanentermoffice. That is the level
        // check_door waits for before the sequence starts.
        selected_item.disapear_after_dialog();
        selected_item.event_name = "cidcanentermoffice";
        selected_item.dialog_sequence[2].talk_animation = read_book;
        selected_item.dialog_sequence[2].skip_able = false;
        selected_item.dialog_sequence[2].time = 1;
        selected_item.dialog_sequence[6].talk_animation = "phone";
        items.Add(selected_item);
        //B
        selected_item = new Dialog_item("diag_missj_b_", 1, 4, "none", "none", "none", "none");
        items.Add(selected_item);
        //C
        selected_item = new Dialog_item("diag_missj_c_", 1, 9, "none", "none", "none", "none");        
        items.Add(selected_item);
        //D
        selected_item = new Dialog_item("diag_missj_d_", 1, 11, "none", "none", "none", see_trofy);
        items.Add(selected_item);
        //exit
        selected_item = new Dialog_item("diag_missj_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);
    }

    public override void continue_conversation() {
        base.continue_conversation();
    }

    /// <summary>
    /// The hole is turned off here; step 4 turns it on after the walk.
    /// </summary>
    private void start_movie() {
        foxy_script.auto_activate_hole = false;
        root.current_cutscene_director = this;
        continue_script();
    }

    void set_timer(float _t) {
        // Invoke finds the method by its name, so renaming continue_script would silently stop the
        // timed steps.
        Invoke("continue_script", _t);
    }

    public void continue_script() {
        switch (movie_step) {
            case 0:
                set_timer(0.5f);
                break;
            case 1:
                music_manager.play_sound(sfx_open);
                set_timer(1);
                break;
            case 2:
                music_manager.play_sound(sfx_close);
                set_timer(1);
                break;
            case 3:
                // The position is read before the character is teleported to step_foxy, so the
                // walk ends where it originally stood.
                foxy_dest_walk = foxy.transform.position;
                foxy.transform.position = step_foxy.transform.position;
                foxy.gameObject.SetActive(true);
                foxy.set_as_director_target();
                foxy.walk_to(foxy_dest_walk);
                break;
            case 4:
                // Final step: the hole is shown, the player is sent to the door, and the director
                // is cleared, which ends the sequence.
                foxy_script.hole.gameObject.SetActive(true);
                root.player_script.ai_door(door);
                root.current_cutscene_director = null;
                break;
        }
        // This runs after every case, including step 3, so the next outside call runs step 4.
        movie_step++;
    }
}
