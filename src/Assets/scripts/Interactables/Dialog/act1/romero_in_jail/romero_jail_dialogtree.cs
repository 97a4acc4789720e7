/*
 * Runs the jailed Romero's conversation, a mid-dialog cutscene in which another character throws a
 * rat, and a counter that unlocks a second exit after repeated talks. When the "f" line starts,
 * this tree becomes the cutscene director. continue_script first starts the throw and a 3-second
 * check; a second call, or the check if that call has not come, clears the director, records
 * mang_throws_rat and resumes the conversation. Each end of conversation adds the next of three
 * exit events. Once the third exists, check_branches_events opens the alternate exit and clears
 * all three so the count starts over.
 */
using UnityEngine;

public class romero_jail_dialogtree : Dialog_tree, Idirectable {

    public Animator mang_anim;
    public Game_Character mang_ch;

    public GameObject dead_rat_go;
    public GameObject dead_rat_graf_go;

    public GameObject look_point;

    private string b_nexit = "exit1";
    private string b_sexit = "exit_2";
    /// <summary>
    /// Used both as an event name and as a branch name; once the event exists, the f-alt line is
    /// unlocked.
    /// </summary>
    private string b_falt = "romeros_talk_prision_f_1";

    /// <summary>
    /// Exit counter events, added one per conversation end by check_special_ending.
    /// </summary>
    private string event_exit_1 = "rompriexit1";
    private string event_exit_2 = "rompriexit2";
    private string event_exit_3 = "rompriexit3";



    private int movie_step;
    /// <summary>
    /// True while the throw is running. Whichever of continue_script or
    /// check_if_movie_was_successful runs first clears it, so the other does not resume the
    /// conversation a second time.
    /// </summary>
    private bool mang_is_trowing_rat;



    //OVERRIDE
    public override void Start()
    {
        base.Start();
        // Once the throw has happened, the rat is shown lying still with its animator off instead
        // of replaying the throw.
        if (root.get_event("mang_throws_rat"))
        {
            dead_rat_go.GetComponent<Animator>().enabled = false;
            dead_rat_go.SetActive(true);
            dead_rat_graf_go.SetActive(true);
        }
    }

    public override void check_branches_events()
    {
        base.check_branches_events();
        //falt
        if (root.get_event(b_falt))
            set_branch(b_falt, true);


        // Example: after three conversation ends, event_exit_3 exists, the alternate exit opens
        // and the counter is cleared, so the next check shows the normal exit again.
        if (root.get_event(event_exit_3))
        {
            set_branch(b_sexit, true);
            root.remove_event(event_exit_1);
            root.remove_event(event_exit_2);
            root.remove_event(event_exit_3);
        }
        else {
            set_branch(b_nexit, true);
        }
    }

    /// <summary>
    /// Adds the first of the three events that is missing and stops; when all three already exist
    /// it does nothing.
    /// </summary>
    private void check_special_ending () {
        if (!root.get_event(event_exit_1))
        {
            root.add_event(event_exit_1);
            return;
        }

        if (!root.get_event(event_exit_2))
        {
            root.add_event(event_exit_2);
            return;
        }

        if (!root.get_event(event_exit_3))
        {
            root.add_event(event_exit_3);
            return;
        }
    }


    public override void create_tree()
    {
        //I
        selected_item = new Dialog_item("romeros_talk_pri_intro_", 1, 2, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;

        //II
        selected_item = new Dialog_item("romeros_talk_pri_intro_", 1, 2, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;

        //III
        //a
        selected_item = new Dialog_item("romeros_talk_prision_a_", 1, 8, "none", "none", "none", "none");
        items.Add(selected_item);

        //b
        selected_item = new Dialog_item("romeros_talk_prision_b_", 1, 6, "none", "none", "none", "none");
        items.Add(selected_item);

        //c
        selected_item = new Dialog_item("romeros_talk_prision_c_", 1, 3, "none", "none", "none", "none");
        items.Add(selected_item);

        //d
        selected_item = new Dialog_item("romeros_talk_prision_d_", 1, 8, "none", "none", "none", "none");
        items.Add(selected_item);

        //e
        selected_item = new Dialog_item("romeros_talk_prision_e_", 1, 10, "none", "none", "none", "none");
        items.Add(selected_item);

        //f
        selected_item = new Dialog_item("romeros_talk_prision_f_", 1, 12, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        // The fourth talk line of the f item plays the rat animation.
        selected_item.dialog_sequence[3].talk_animation = "rat";
        items.Add(selected_item);

        //f-alt
        selected_item = new Dialog_item("romeros_talk_prision_falt_", 1, 3, "none", "none", "none", b_falt);
        items.Add(selected_item);

        //exit 1
        selected_item = new Dialog_item("romeros_talk_prision_end_", 1, 2, "none", final_level, "none", b_nexit);
        items.Add(selected_item);

        //exit 2
        selected_item = new Dialog_item("romeros_talk_prision_end_1", 1, 3, "none", final_level, "romeros_talk_prision_end_alt_", b_sexit);
        items.Add(selected_item);
    }

    public override void start_conversation()
    {
        root.player_script.look_at(look_point);
        base.start_conversation();
    }

    public override void start_dialog(Dialog_item _diag)
    {
        if (_diag.title == "romeros_talk_prision_f_1")
        {
            root.current_cutscene_director = this;
        }
        base.start_dialog(_diag);
    }

    public override void end_conversation()
    {
        // The counter is advanced before the base end runs.
        check_special_ending();
        base.end_conversation();
    }

    private void mang_throw () {
        mang_anim.SetTrigger("throw");
        mang_ch.look_right();
        mang_is_trowing_rat = true;
    }


    /// <summary>
    /// movie_step is never set back to 0 in this class, so only the first call starts a throw;
    /// every later call takes the resume branch.
    /// </summary>
    public void continue_script () {
        if (movie_step == 0)
        {
            mang_throw();
            // If no second continue_script call has cleared the flag within 3 seconds,
            // check_if_movie_was_successful resumes the conversation itself.
            Invoke("check_if_movie_was_successful", 3f);
            movie_step++;
        }
        else {
            mang_is_trowing_rat = false;
            mang_ch.look_left();
            root.current_cutscene_director = null;
            root.add_event("mang_throws_rat");
            continue_conversation();
        }
    }

    private void check_if_movie_was_successful () {
        if (mang_is_trowing_rat) {
            mang_is_trowing_rat = false;
            root.current_cutscene_director = null;
            root.add_event("mang_throws_rat");
            continue_conversation();
        }
    }


}
