/*
 * Runs the barman's conversation and the short cutscene in which he serves a drink. start_dialog
 * remembers the title of each line played. When the conversation ends on anything other than the
 * exit line, start_movie takes over as cutscene director. It picks the glass sprite, removes any
 * glass or drink the player already holds, chooses a starting step and calls continue_script.
 * continue_script advances one step per call: grab animations call it back through
 * end_grab_animation, and step 10 hands control back.
 */
using UnityEngine;

public class paulo_dialogtree : Dialog_tree, Idirectable {


    public SpriteRenderer glass_sp;

    /// <summary>
    /// Current cutscene step. Because continue_script increments before it tests, start_movie sets
    /// this one below the step that should run first.
    /// </summary>
    private int movie_step = 0;
    /// <summary>
    /// Title of the last line started; "paulo_exit_1" is the only value that ends the conversation
    /// normally.
    /// </summary>
    private string current_drink = "none";


    //OVERRIDE
    public override void Start()
    {
        base.Start();
    }

    public override void check_branches_events()
    {
        base.check_branches_events();
    }

    public override void create_tree()
    {
        //I
        selected_item = new Dialog_item("paulo_intro_", 1, 9, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;

        //II
        selected_item = new Dialog_item("paulo_introb_", 1, 3, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;

        //III
        //a
        selected_item = new Dialog_item("paulo_b_", 1, 1, "none", final_level, "none", "none");
        items.Add(selected_item);

        //b
        selected_item = new Dialog_item("paulo_c_", 1, 1, "none", final_level, "none", "none");
        items.Add(selected_item);

        //c
        selected_item = new Dialog_item("paulo_d_", 1, 4, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        //d
        selected_item = new Dialog_item("paulo_e_", 1, 4, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        //e
        selected_item = new Dialog_item("paulo_f_", 1, 3, "none", "none", "none", "none");
        items.Add(selected_item);

        //exit
        selected_item = new Dialog_item("paulo_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);
    }


    public override void start_dialog(Dialog_item _diag)
    {
        current_drink = _diag.title;
        base.start_dialog(_diag);
    }

    public override void end_conversation()
    {
        if (current_drink != "paulo_exit_1")
            start_movie();
        else
            base.end_conversation();
    }


    private void start_movie () {
        //its a drink gimme

        if (current_drink == "paulo_b_1")
        {
            glass_sp.sprite = root.inventory.get_item_sprite("rum", 1);
        }
        else {
            glass_sp.sprite = root.inventory.get_item_sprite("flash_of_diet_soda", 1);
        }
        root.current_dialog_tree = null;
        // Default when no glass is held: the increment turns 5 into 6, so the scene opens on the
        // "paulo_abc_2" monologue.
        movie_step = 5;
        root.current_cutscene_director = this;
        // If any of the four is held, one of each is removed and the scene starts earlier. With an
        // empty long glass, 0 becomes step 1 and the glass lines play; without one, 1 becomes step
        // 2 and the drink lines play. Both then set the step to 4, so the next call runs step 5.
        if (root.get_item("sewer_water_glass") != null ||
            root.get_item("rum") != null ||
            root.get_item("flash_of_diet_soda") != null ||
            root.get_item("empty_glass_long") != null)
        {
            movie_step = 0;
            if (root.get_item("empty_glass_long") == null)
                movie_step = 1;

            root.remove_item("empty_glass_long", 1);
            root.remove_item("flash_of_diet_soda", 1);
            root.remove_item("rum", 1);
            root.remove_item("sewer_water_glass", 1);

        }

        // The fishbarf event overrides the step chosen above, so continue_script runs only step
        // 100; the removals above have already happened.
        if (root.get_event("fishbarf"))
            movie_step = 99;


        continue_script();
    }


    public void continue_script()
    {
        // A single increment is followed by checks in rising order. Steps 1 and 2 set the value to
        // 4, and no later check matches 4, so only their monologue runs on that call.
        movie_step++;
        
        root.player_script.clean_character_actions();

        if (movie_step == 1)
        {
            root.create_player_monologe(new string[] { "paulo_glass_1", "paulo_glass_2" }, null);
            movie_step = 4;
        }
        
        if (movie_step == 2)
        {
            root.create_player_monologe(new string[] { "paulo_drink_1", "paulo_drink_2", "paulo_drink_3" }, null);
            movie_step = 4;
        }


        // Steps 5 and 9 start animate_use, whose end_grab_animation calls continue_script again
        // half a second after the animation ends.
        if (movie_step == 5)
            Invoke("animate_use", 0.2f);


        if (movie_step == 6)
            root.create_player_monologe(new string[] { "paulo_abc_2" }, null);

        if (movie_step == 7)
            animate_barman_give();

        if (movie_step == 8)
            root.create_player_monologe(new string[] { "paulo_abc_3" }, null);

        if (movie_step == 9)
        {
            Invoke("animate_use", 0.2f);
            // The drink is added 0.5 seconds after animate_use is scheduled.
            Invoke("grab_glass", 0.7f);
        }

        // Step 10 hands control back to the player by clearing the director and unblocking input.
        if (movie_step == 10) {
            root.current_cutscene_director = null;
            root.Input_blocked = false;
        }

        if (movie_step == 100)
        {
            root.current_cutscene_director = null;
            root.create_player_monologe(new string[] { "paulo_glass_1", "paulo_sewerglass_2", "paulo_sewerglass_3", "paulo_sewerglass_4", "paulo_sewerglass_5" }, null);
        }


    }


    /// <summary>
    /// Uses the same choice as start_movie: rum for paulo_b_1, diet soda for every other drink
    /// line.
    /// </summary>
    private void grab_glass () {
        
        if (current_drink == "paulo_b_1")
        {
            root.add_item("rum", 1, true);
        }
        else {
            root.add_item("flash_of_diet_soda", 1, true);
        }
    }

    private void animate_barman_give () {
        dialog_actor.body.SetTrigger("give");
    }


    private void animate_use()
    {
        root.player_script.animate("grab");
        Invoke("end_grab_animation", constNames.TIME_CID_GRAB_ANIMATION_TIME);
    }

    private void end_grab_animation()
    {
        // Hides the glass on the counter once the grab animation ends.
        glass_sp.gameObject.SetActive(false);
        root.player_script.animate("end_grab");
        Invoke("continue_script", 0.5f);
    }

}
