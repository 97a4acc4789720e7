/*
 * Runs the conversation at the door. create_tree builds the dialog items, and
 * check_branches_events unlocks their branches from events stored on root. start_dialog holds back
 * keypad and hang-up titles behind a grab animation before the item starts. Keypad digits collect
 * in numbers, and check_numbers compares each four-digit entry with serial_number or
 * terminal_number, depending on which entry item began the sequence. It then appends success or
 * failure lines to the pressed item and moves actual_level. Once the completed event is set,
 * end_conversation starts a cutscene with this object as director, and continue_script advances it
 * one step per call until the scene changes.
 */
using UnityEngine;

/// <summary>
/// Implements Idirectable, so start_cutscene can store this object in
/// root.current_cutscene_director, which is where continue_script calls during the cutscene are
/// expected to come from.
/// </summary>
public class door_dialogtree : Dialog_tree, Idirectable
{
    /// <summary>
    /// Enabled by open_door when the cutscene begins, and given target_alpha 1.0 later in cutscene
    /// step 3.
    /// </summary>
    public goto_alpha    alpha_script;
    /// <summary>
    /// Assigned as the player's PathFinder when the cutscene starts, before the walk in step 1.
    /// </summary>
    public NodeGrid      pathfinder_door;
    /// <summary>
    /// Walk target in cutscene step 1, and the look-at target while intro line dh_door_intro_9 is
    /// showing.
    /// </summary>
    public GameObject    step_door;
    /// <summary>
    /// Look-at target while intro lines dh_door_intro_5 or dh_door_intro_15 are showing.
    /// </summary>
    public GameObject    dan_center;
    /// <summary>
    /// Receives the go trigger twice: when the cutscene starts and again in step 3.
    /// </summary>
    public Animator      soundSource_volcontrol;
    /// <summary>
    /// Played by open_door at cutscene start and again in step 3.
    /// </summary>
    public AudioClip     sfx_door_fade;

    /// <summary>
    /// Index of the next cutscene step. continue_script runs the case for it and then increments
    /// it, so steps 0 to 4 each run once in order and later calls fall through the switch.
    /// </summary>
    int   step;
    /// <summary>
    /// Entry mode for the keypad: true after dh_door_2b1_1 starts (compare against serial_number),
    /// false after dh_door_2c1c_1 starts (compare against terminal_number).
    /// </summary>
    bool  reseting_central_number;
   
    /// <summary>
    /// The cid_ strings and door_fixed are read as events from root and reused unchanged as branch
    /// names in set_branch and in the last Dialog_item argument.
    /// </summary>
    string cid_know_mr_sabado     = "sabado";
    string cid_know_delamorte     = "delamorte";
    /// <summary>
    /// serial_number and terminal_number each do two jobs: they are branch names for the two
    /// dh_door_2b1_ items, and they are the four-digit codes check_numbers compares numbers
    /// against.
    /// </summary>
    string serial_number          = "4134";
    string terminal_number        = "2431";
    /// <summary>
    /// Event added on any correct code entry; once root reports it, check_branches_events enables
    /// the terminal_number branch instead of serial_number.
    /// </summary>
    string terminal_number_reset  = "terminal_number_reset";
    string door_fixed             = "doorfixed";
    string cid_know_pass          = "cid_know_pass";
    /// <summary>
    /// Event name carried by item 3; end_conversation starts the cutscene whenever root reports it.
    /// </summary>
    string completed              = "act3";

    /// <summary>
    /// Becomes ok only when the grey answer starts and is cleared by red or black, so the most
    /// recent colour answer decides; nothing else resets it.
    /// </summary>
    string  door_color            = string.Empty;  
    /// <summary>
    /// Digits pressed so far. Cleared when either entry item starts and after every four-digit
    /// check, so its length stays between 0 and 4.
    /// </summary>
    string  numbers               = string.Empty;
    /// <summary>
    /// Titles that make start_dialog play the grab animation and delay the start by 0.5 s. Among
    /// them are the four keypad digit titles that check_numbers reacts to, so digit presses always
    /// take the delayed path.
    /// </summary>
    string[]  titles_press_button = { "dh_door_hangup_sound_1",   "dh_door_2a3d_1",     "dh_door_2a4_1",    "dh_door_2a3_1", 
                                      "dh_door_2a2_yes_q",        "dh_door_2a2_no3_1",  "dh_door_2a2_no2_1","dh_door_2a2_no1_1",
                                      "dh_door_2a2_1",            "dh_door_2a1_1",      "dh_door_2a_1",     "dh_door_2b1xc4_1", 
                                      "dh_door_2b1xc3_1",         "dh_door_2b1xc2_1",   "dh_door_2b1xc1_1", "dh_door_2b_1" };



    public door_dialogtree()
    {
    }

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// This override only ever passes true to set_branch, after the base class has done its own
    /// branch work.
    /// </summary>
    public override void check_branches_events()
    {
        base.check_branches_events();

        if (root.get_event(cid_know_mr_sabado))
            set_branch(cid_know_mr_sabado, true);

        if (root.get_event(cid_know_delamorte))
            set_branch(cid_know_delamorte, true);

        // Before terminal_number_reset exists this enables the serial_number version of
        // dh_door_2b1_ (colour choice and keypad); afterwards it enables the terminal_number
        // version, which only repeats the number lines.
        if (root.get_event(terminal_number_reset))
            set_branch(terminal_number, true);
        else
            set_branch(serial_number, true);

        if (root.get_event(door_fixed)) 
            set_branch(door_fixed, true);

        if (root.get_event(cid_know_pass))
            set_branch(cid_know_pass, true);
    }

    /// <summary>
    /// Builds every item of the tree. The fourth Dialog_item argument is a level string of the same
    /// kind check_numbers writes into actual_level (2b1x, 2c, 2c1c1, none), and the last one is
    /// compared with the names enabled in check_branches_events.
    /// </summary>
    public override void create_tree()
    {
        //0
        selected_item = new Dialog_item("dh_door_intro_", 1, 17, "none", final_level, "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;

        //1
        selected_item = new Dialog_item("dh_door_introb_", 1, 3, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;

        //2
        selected_item = new Dialog_item("dh_door_1_", 1, 2, "none", "1", "none", "none");
        items.Add(selected_item);

        //3
        selected_item = new Dialog_item("dh_door_passc_", 1, 1, "1", final_level, "none", cid_know_pass);
        // Gated on the cid_know_pass branch, which item 52 leads to; its completed event is what
        // end_conversation waits for.
        selected_item.event_name = completed;
        items.Add(selected_item);

        //4 A
        selected_item = new Dialog_item("dh_door_wrongpass_q_1_", 1, 1, "1", final_level, "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_wrongpass_a_1", "talk", true, 5.0f));
        // The three wrong-password items differ only in their question prefix; all share one reply
        // and end at final_level.
        items.Add(selected_item);
        //4 B
        selected_item = new Dialog_item("dh_door_wrongpass_q_2_", 1, 1, "1", final_level, "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_wrongpass_a_1", "talk", true, 5.0f));
        items.Add(selected_item);
        //4 C
        selected_item = new Dialog_item("dh_door_wrongpass_q_3_", 1, 1, "1", final_level, "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_wrongpass_a_1", "talk", true, 5.0f));
        items.Add(selected_item);

        //5
        selected_item = new Dialog_item("dh_door_2_", 1, 6, "none", "2", "none", "none");
        items.Add(selected_item);

        //6
        selected_item = new Dialog_item("dh_door_2a_", 1, 5, "2", "2a", "none", "none");
        items.Add(selected_item);

        //7
        selected_item = new Dialog_item("dh_door_2a1_", 1, 3, "2a", "2a1", "none", "none");
        items.Add(selected_item);

        //8
        selected_item = new Dialog_item("dh_door_2a1a_", 1, 3, "2a1", "2c", "none", "none");
        // Items whose next level is 2c (8, 37 and 39) append the same six dh_door_2c_ lines, just
        // as items 11, 21, 38 and 42 append the opening lines of level 2a or 2.
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_3", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_4", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_5", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_6", "talk", true, 5.0f));
        items.Add(selected_item);

        //9
        selected_item = new Dialog_item("dh_door_2a1b_", 1, 13, "2a1", "2a1", "none", "none");
        items.Add(selected_item);

        //10
        selected_item = new Dialog_item("dh_door_2a1c_", 1, 15, "2a1", "2a1", "none", "none");
        // Carries cid_know_delamorte as its event_name; once root has that event,
        // check_branches_events enables the branch that gates item 45, the entry to the terminal
        // keypad.
        selected_item.event_name = cid_know_delamorte;
        items.Add(selected_item);

        //11
        selected_item = new Dialog_item("dh_door_2a1d_", 1, 2, "2a1", "2a", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2a_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2a_3", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2a_4", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2a_5", "talk", true, 5.0f));
        items.Add(selected_item);

        //12
        selected_item = new Dialog_item("dh_door_2a2_", 1, 9, "2a", "2a2", "none", "none");
        items.Add(selected_item);

        //13
        selected_item = new Dialog_item("dh_door_2a2_no1_", 1, 1, "2a2", "none", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2a2_no_1", "talk", true, 5.0f));
        items.Add(selected_item);

        //14
        selected_item = new Dialog_item("dh_door_2a2_no2_", 1, 1, "2a2", "none", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2a2_no_1", "talk", true, 5.0f));
        items.Add(selected_item);

        //15
        selected_item = new Dialog_item("dh_door_2a2_no3_", 1, 1, "2a2", "none", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2a2_no_1", "talk", true, 5.0f));
        items.Add(selected_item);

        //16
        selected_item = new Dialog_item("dh_door_2a2_yes_q", 1, 7, "2a2", "none", "dh_door_2a2_yes_", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2a2_no_1", "talk", true, 5.0f));
        items.Add(selected_item);

        //17
        selected_item = new Dialog_item("dh_door_2a3_", 1, 6, "2a", "2a3", "none", "none");
        items.Add(selected_item);

        //18
        selected_item = new Dialog_item("dh_door_2a3a_", 1, 4, "2a3", "2a3", "none", "none");
        items.Add(selected_item);

        //19
        selected_item = new Dialog_item("dh_door_2a3b_", 1, 8, "2a3", "2a3", "none", "none");
        items.Add(selected_item);

        //20
        selected_item = new Dialog_item("dh_door_2a3c_", 1, 21, "2a3", final_level, "none", "none");
        // Carries cid_know_mr_sabado as its event_name; that branch gates item 52, the one answer
        // that proceeds after a correct terminal code.
        selected_item.event_name = cid_know_mr_sabado;
        items.Add(selected_item);

        //21
        selected_item = new Dialog_item("dh_door_2a4_", 1, 1, "2a", "2", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_3", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_4", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_5", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_6", "talk", true, 5.0f));
        items.Add(selected_item);

        //22
        selected_item = new Dialog_item("dh_door_2b_", 1, 3, "2", "2b", "none", "none");
        items.Add(selected_item);

        //23
        selected_item = new Dialog_item("dh_door_2b1_", 1, 2, "2b", "2b1", "none", serial_number);
        // The serial_number version of dh_door_2b1_ leads to the colour choice at 2b1; the
        // terminal_number version below ends at none after repeating the number lines.
        items.Add(selected_item);
        selected_item = new Dialog_item("dh_door_2b1_", 1, 1, "2b", "none", "none", terminal_number);
        selected_item.dialog_sequence.Add(new Talk_item("portaldoor_repeat_central_number_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("portaldoor_repeat_central_number_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("portaldoor_repeat_central_number_3", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("portaldoor_repeat_central_number_4", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("portaldoor_repeat_central_number_5", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("portaldoor_repeat_central_number_6", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("front_castle_dan_teapot_diag1_respuesta_5_2_c", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("portaldoor_repeat_central_number_8", "talk", true, 5.0f));
        items.Add(selected_item);

        //24
        selected_item = new Dialog_item("dh_door_2b1a_", 1, 1, "2b1", "2b1color", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2b1x_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //25
        selected_item = new Dialog_item("dh_door_2b1b_", 1, 1, "2b1", "2b1color", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2b1x_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //26
        selected_item = new Dialog_item("dh_door_2b1c_", 1, 1, "2b1", "2b1color", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2b1x_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //27
        selected_item = new Dialog_item("dh_door_2b1_grey_", 1, 1, "2b1color", "2b1x", "none", "none");
        // The three colour answers differ only in the door_color value that start_dialog sets for
        // them; all three lead to the keypad choice at 2b1x.
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2b1_x_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2b1_x_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //28
        selected_item = new Dialog_item("dh_door_2b1_red_", 1, 1, "2b1color", "2b1x", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2b1_x_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2b1_x_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //29
        selected_item = new Dialog_item("dh_door_2b1_black_", 1, 1, "2b1color", "2b1x", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2b1_x_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2b1_x_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //30
        selected_item = new Dialog_item("dh_door_2b1xa_", 1, 5, "2b1x", "none", "none", "none");
        // Leaving the keypad at 2b1x ends at none with the same three closing lines that a correct
        // serial entry appends.
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_introb_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_introb_3", "talk", true, 5.0f));
        items.Add(selected_item);

        //31
        selected_item = new Dialog_item("dh_door_2b1xb_", 1, 2, "2b1x", "none", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_introb_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_introb_3", "talk", true, 5.0f));
        items.Add(selected_item);

        //32
        selected_item = new Dialog_item("dh_door_2b1xc_", 1, 1, "2b1x", "2b1xc", "none", "none");
        // Enters keypad level 2b1xc, which item 45 also reaches on the terminal route; the
        // expected code depends on which entry item last set reseting_central_number.
        items.Add(selected_item);

        //33
        selected_item = new Dialog_item("dh_door_2b1xc1_", 1, 1, "2b1xc", "2b1xc", "none", "none");
        // Each digit item loops back to 2b1xc so presses can continue. check_numbers adds one
        // character per press and evaluates after the fourth, and may then override actual_level.
        items.Add(selected_item);

        //34
        selected_item = new Dialog_item("dh_door_2b1xc2_", 1, 1, "2b1xc", "2b1xc", "none", "none");
        items.Add(selected_item);

        //35
        selected_item = new Dialog_item("dh_door_2b1xc3_", 1, 1, "2b1xc", "2b1xc", "none", "none"); 
        items.Add(selected_item);

        //36
        selected_item = new Dialog_item("dh_door_2b1xc4_", 1, 1, "2b1xc", "2b1xc", "none", "none");
        items.Add(selected_item);

        //37
        selected_item = new Dialog_item("dh_door_2b2_", 1, 3, "2b", "2c", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_3", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_4", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_5", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_6", "talk", true, 5.0f));
        items.Add(selected_item);

        //38
        selected_item = new Dialog_item("dh_door_2b3_", 1, 2, "2b", "2", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_3", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_4", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_5", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_6", "talk", true, 5.0f));
        items.Add(selected_item);

        //39
        selected_item = new Dialog_item("dh_door_2a3_", 1, 1, "2", "2c", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_3", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_4", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_5", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_6", "talk", true, 5.0f));
        items.Add(selected_item);

        //40
        selected_item = new Dialog_item("dh_door_2a4_", 1, 1, "2", "none", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_introb_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_introb_3", "talk", true, 5.0f));
        items.Add(selected_item);

        //41
        selected_item = new Dialog_item("dh_door_2c1_", 1, 2, "2c", "2c1", "none", "none");
        items.Add(selected_item);

        //42
        selected_item = new Dialog_item("dh_door_2c2_", 1, 3, "2c", "2", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_3", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_4", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_5", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2_6", "talk", true, 5.0f));
        items.Add(selected_item);

        //43
        selected_item = new Dialog_item("dh_door_2c1a_q_", 1, 1, "2c1", "2c", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //44
        selected_item = new Dialog_item("dh_door_2c1b_q_", 1, 1, "2c1", "2c", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //45
        selected_item = new Dialog_item("dh_door_2c1c_", 1, 2, "2c1", "2b1xc", "none", cid_know_delamorte);
        // Gated on cid_know_delamorte. Starting dh_door_2c1c_1 clears numbers and puts
        // check_numbers into terminal mode before the keypad at 2b1xc.
        items.Add(selected_item);

        //46
        selected_item = new Dialog_item("dh_door_2c1d_q_", 1, 1, "2c1", "2c", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //47
        selected_item = new Dialog_item("dh_door_2c1e_q_", 1, 1, "2c1", "2c", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //48
        selected_item = new Dialog_item("dh_door_2c1f_q_", 1, 1, "2c1", "2c", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //49
        selected_item = new Dialog_item("dh_door_2c1g_q_", 1, 1, "2c1", "2c", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //50
        selected_item = new Dialog_item("dh_door_2c1c1a_", 1, 1, "2c1c1", "2c", "none", "none");
        // No item names 2c1c1 as its next level; check_numbers sets actual_level to it only after
        // a correct terminal code, so items 50 to 53 are reachable only that way.
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //51
        selected_item = new Dialog_item("dh_door_2c1c1b_", 1, 1, "2c1c1", "2c", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //52
        selected_item = new Dialog_item("dh_door_2c1c1c_", 1, 1, "2c1c1", "none", "none", cid_know_mr_sabado);
        // The only 2c1c1 answer that does not return to 2c. It is gated on cid_know_mr_sabado and
        // tagged with cid_know_pass, whose branch unlocks item 3.
        selected_item.event_name = cid_know_pass;
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_correct_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_correct_2", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_correct_3", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_correct_4", "talk", true, 5.0f));
        items.Add(selected_item);

        //53
        selected_item = new Dialog_item("dh_door_2c1c1d_", 1, 1, "2c1c1", "2c", "none", "none");
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_1", "talk", true, 5.0f));
        selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_2", "talk", true, 5.0f));
        items.Add(selected_item);

        //54
        selected_item = new Dialog_item("dh_door_2a3d_1", 1, 1, any_level, final_level, "dh_door_hangup_sound_", "none");
        // Uses any_level rather than a named level, and its title dh_door_2a3d_1 is in
        // titles_press_button, so it also gets the grab animation and delay.
        items.Add(selected_item);
    }

    /// <summary>
    /// Records the colour answer, then starts the item through check_numbers, either after a 0.5 s
    /// grab animation for listed titles or at once for all others.
    /// </summary>
    public override void start_dialog(Dialog_item _diag)
    {
        // Only grey sets ok; red and black both clear it, so a later wrong colour cancels an
        // earlier grey.
        if (_diag.title == "dh_door_2b1_grey_1") door_color = "ok";
        if (_diag.title == "dh_door_2b1_red_1") door_color = string.Empty;
        if (_diag.title == "dh_door_2b1_black_1") door_color = string.Empty;

        if (check_if_diag_is_pressNumber(_diag.title))
        {
            // Character actions are cleared before the grab animation is set.
            root.player_script.clean_character_actions();
            root.player_script.animate("grab");

            // Invoke finds delay_start_dialog by its name string, so renaming that method breaks
            // the delayed start with no compile-time error.
            Invoke("delay_start_dialog", 0.5f);
        }
        else
            base.start_dialog(check_numbers(_diag));
       
    }

    /// <summary>
    /// Linear search over titles_press_button; any title not listed returns false and takes the
    /// immediate path.
    /// </summary>
    bool check_if_diag_is_pressNumber(string _title)
    {
        for (int i = 0; i < titles_press_button.Length; i++)
        {
            if (_title == titles_press_button[i])
                return true;
        }
        return false;
    }

    /// <summary>
    /// Runs 0.5 s after start_dialog. It ends the grab animation and checks selected_item rather
    /// than the item passed to start_dialog, so selected_item must refer to the pressed item by
    /// then.
    /// </summary>
    void delay_start_dialog()
    {
        root.player_script.animate("end_grab");
        base.start_dialog(check_numbers(selected_item));
    }

    /// <summary>
    /// Keypad items are reused for every press, and check_numbers appends result lines to them.
    /// Resetting the sequence to a single line with the item's own title keeps earlier results from
    /// piling up.
    /// </summary>
    void restart_diag_number(Dialog_item _diag)
    {
        string diag_title = _diag.title;
        _diag.dialog_sequence.Clear();
        _diag.dialog_sequence.Add(new Talk_item(diag_title, "talk", true, 5.0f));
    }

    /// <summary>
    /// Updates the code-entry state from the item title and returns the same item. Titles that are
    /// neither entry starts nor digits come back unchanged, because four digits can only be pending
    /// right after a digit press.
    /// </summary>
    Dialog_item check_numbers(Dialog_item _diag)
    {
        // Start of terminal entry: drops any partial digits left from an earlier entry.
        if (_diag.title == "dh_door_2c1c_1")
        {
            numbers = string.Empty;
            reseting_central_number = false;
        }

        // Start of serial entry: drops partial digits and switches to comparing against
        // serial_number.
        if (_diag.title == "dh_door_2b1_1")
        {
            numbers = string.Empty;
            reseting_central_number = true; 
        }

        //===================================
        if (_diag.title == "dh_door_2b1xc1_1")
        {
            // Example: in serial mode, pressing 4, 1, 3 and 4 grows numbers to 4, 41, 413 and
            // 4134; only the fourth press reaches the check below.
            numbers += "1";  
            restart_diag_number(_diag);
        }

        if (_diag.title == "dh_door_2b1xc2_1")
        {
            numbers += "2";
            restart_diag_number(_diag);
        }

        if (_diag.title == "dh_door_2b1xc3_1")
        {
            numbers += "3";
            restart_diag_number(_diag);
        }

        if (_diag.title == "dh_door_2b1xc4_1")
        {
            numbers += "4";
            restart_diag_number(_diag);
        }

        //===================================
        if (numbers.Length == 4)
        {   
            // Reached only right after a digit press, because numbers is emptied on every check; a
            // partial entry simply waits for more presses.
            print("number: " + numbers);

            if (reseting_central_number)  
            {
                print("SERIAL number finish entering...");

                // Both the digits and the last colour answer must match, so 4134 with red chosen
                // last still takes the incorrect branch.
                if (numbers == serial_number && door_color == "ok")
                {
                    print("code correct!");
                    // Adding this event makes check_branches_events switch the dh_door_2b1_ branch
                    // from serial_number to terminal_number.
                    root.add_event(terminal_number_reset);

                    _diag.dialog_sequence.Add(new Talk_item("dh_door_2b1xc_ok_2", "talk", true, 5.0f));
                    _diag.dialog_sequence.Add(new Talk_item("dh_door_2b1xc_ok_3", "talk", true, 5.0f));
                    _diag.dialog_sequence.Add(new Talk_item("dh_door_2b1xc_ok_4", "talk", true, 5.0f));
                    _diag.dialog_sequence.Add(new Talk_item("dh_door_2b1xc_ok_5", "talk", true, 5.0f));

                    // Only delay_start_dialog can bring numbers to four digits, and it passes
                    // selected_item, so _diag and selected_item are the same item here. These
                    // closing lines therefore follow the four ok lines on it.
                    selected_item.dialog_sequence.Add(new Talk_item("dh_door_2c_1", "talk", true, 5.0f));
                    selected_item.dialog_sequence.Add(new Talk_item("dh_door_introb_2", "talk", true, 5.0f));
                    selected_item.dialog_sequence.Add(new Talk_item("dh_door_introb_3", "talk", true, 5.0f));

                    actual_level = "none";
                }
                else
                {
                    print("code incorrect!");
                    _diag.dialog_sequence.Add(new Talk_item("dh_door_2b1xc_wrong_2", "talk", true, 5.0f));
                    // Back to 2b1x, where items 30 to 32 offer retrying the keypad or leaving.
                    actual_level = "2b1x";
                }
            }
            else
            {
                print("terminal number finish entering...");

                // Example: pressing 2, 4, 3 and 1 in terminal mode gives 2431 and passes;
                // door_color plays no part in this mode.
                if (numbers == terminal_number)
                {
                    print("code correct!");

                    // The same event a correct serial entry adds.
                    root.add_event(terminal_number_reset);

                    _diag.dialog_sequence.Add(new Talk_item("dh_door_2c1c1_2", "talk", true, 5.0f));
                    _diag.dialog_sequence.Add(new Talk_item("dh_door_2c1c1_3", "talk", true, 5.0f));

                    // Sends the player to the answers of items 50 to 53, where only item 52
                    // proceeds.
                    actual_level = "2c1c1";
                }
                else
                {
                    print("code incorrect!");
                    _diag.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_1", "talk", true, 5.0f));
                    _diag.dialog_sequence.Add(new Talk_item("dh_door_2c1_wrong_2", "talk", true, 5.0f));

                    // Back to 2c, from which item 41 leads to the 2c1 answers again.
                    actual_level = "2c";
                }
            }

            // Cleared after every four-digit check, right or wrong, so the next press starts a
            // fresh entry in the same mode.
            numbers = string.Empty;
        }

        return _diag;
    }

    public override void end_conversation()
    {
        base.end_conversation();

        // Checked after the base class has ended the conversation; while completed is set, every
        // conversation end calls start_cutscene.
        if (root.get_event(completed))
            start_cutscene();
    }

    void start_cutscene()
    {
        // Blocks input, then opens the door and starts the volume trigger. It hands the player the
        // door path finder and registers this object as director. The first continue_script call
        // comes from Invoke after 1.5 s and runs step 0, and Invoke finds it by name.
        root.Input_blocked = true;

        open_door();
        soundSource_volcontrol.SetTrigger("go");

        root.player_script.PathFinder = pathfinder_door;
        root.current_cutscene_director = this;

        Invoke("continue_script", 1.5f);
    }

    /// <summary>
    /// Enabling alpha_script starts its effect; its target_alpha is set only later, in cutscene
    /// step 3.
    /// </summary>
    void open_door()
    {
        alpha_script.enabled = true;
        music_manager.play_sound(sfx_door_fade);
    }

    //Metodo llamado por Director de escenas.
    public void continue_script()
    {
        // Runs one step per call and then increments step. Step 4 removes an item, fades the
        // screen and loads part6_title; calls after that only increment step.
        switch (step)
        {
            case 0:
                root.create_player_monologe(new string[] { "dh_door_passc_2", "dh_door_passc_3" });
                break;

            case 1:
                root.player_script.set_as_director_target();
                root.player_script.walk_to(step_door);
                break;

            case 2:
                root.create_player_monologe(new string[] { "dh_door_passc_4", "dh_door_passc_5",
                                                            "dh_door_passc_6", "dh_door_passc_7"});
                break;

            case 3:
                alpha_script.target_alpha = 1.0f;

                music_manager.play_sound(sfx_door_fade);
                soundSource_volcontrol.SetTrigger("go");
 
                root.create_player_monologe(new string[] { "dh_door_passc_end" });
                break;

            case 4:
                // The item is removed before the fade and the scene change.
                remove_unnecessary_items();

                root.set_screen_fade();
                root.change_scene("part6_title", true, true);
                break;
        }

        step++;
    }

    /// <summary>
    /// Removes glas_fernet through root just before the cutscene leaves for part6_title.
    /// </summary>
    void remove_unnecessary_items()
    {
        root.remove_item("glas_fernet");
    }

    /// <summary>
    /// Polled every frame. While text is showing, specific intro lines turn the player toward
    /// dan_center or step_door, and look_at is called again each frame that such a line stays
    /// current.
    /// </summary>
    void Update()
    {
        if (root.text_manager.talking)
        {
            string line = root.text_manager.get_current_line();

            if (line == "dh_door_intro_5" || line == "dh_door_intro_15")
                root.player_script.look_at(dan_center);
            
            if (line == "dh_door_intro_9")
                root.player_script.look_at(step_door);

        }
    }

}
