/*
 * Runs Tito's conversation and the cutscene of him serving a drink. Every selection passes the
 * chosen title and the diamond state to drink_script, and a pick made while the tree is at the
 * drinks level also flags a movie. When the conversation then ends with the flag set, start_movie
 * blocks input and makes this tree the cutscene director. continue_script then steps through a
 * monologue, Tito shaking, the glass appearing two seconds later through animate_give, a second
 * monologue, and finally the release of control.
 */
using UnityEngine;

public class tito_dialogtree : Dialog_tree, Idirectable {

    public Animator tito;
    public GameObject glass;
    public SpriteRenderer sp_glass;
    public Sprite sprite_glassfull;
    public Interactable_drink drink_script;
    public AudioClip sfx_glass;
    public AudioClip sfx_shake;


    /// <summary>
    /// Incremented before the switch, so start_movie resets it to 0 to run case 1 first.
    /// </summary>
    private int movie_step = 0;
    /// <summary>
    /// Set by select_item at the drinks level and cleared by start_movie, so one pick starts one
    /// scene.
    /// </summary>
    private bool movie;



    /// <summary>
    /// The same event string the toad man's tree checks; here it is also used as a branch name.
    /// </summary>
    private string event_drinks = "cid_has_freedrinks";
    private string event_nodrinks = "event_nodrinks";
    /// <summary>
    /// Level id of the drink choices; select_item compares actual_level with it.
    /// </summary>
    private string lvl_drinks = "b";

    private string diamond = "diamond";
    private string nodiamond = "nodiamond";

    /// <summary>
    /// Starts true and is only set to false by check_branches_events; nothing here sets it back.
    /// </summary>
    private bool has_diamonds = true;



    //OVERRIDE
    public override void Start()
    {
        base.Start();
    }

    public override void check_branches_events()
    {
        base.check_branches_events();
        // The free-drinks line shows only while the glass object is inactive, so it stays hidden
        // while a served glass is still displayed.
        if (root.get_event(event_drinks))
        {
            if (!glass.activeSelf)
            {
                set_branch(event_drinks, true);
            }
        }
        else {
            set_branch(event_nodrinks, true);
        }


        // Exactly one of diamond or nodiamond is enabled, which decides which of the two tito_b3_
        // items appears.
        if (root.get_event("out_of_dimonds"))
        {
            set_branch(nodiamond, true);
            has_diamonds = false;
        }
        else {
            set_branch(diamond, true);
        }
    }

    public override void create_tree()
    {
        //I
        selected_item = new Dialog_item("tito_intro_", 1, 5, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();
        starting_dialog = selected_item;

        //II
        selected_item = new Dialog_item("tito_introb_", 1, 2, "none", "none", "none", "none");
        secondary_start_dialog = selected_item;

        //III
        //a
        selected_item = new Dialog_item("tito_a_", 1, 8, "none", "none", "none", "none");
        items.Add(selected_item);

        //b
        selected_item = new Dialog_item("tito_b_", 1, 7, "none", "none", "none", event_nodrinks);
        items.Add(selected_item);

        //b
        selected_item = new Dialog_item("tito_b_", 1, 4, "none", lvl_drinks, "none", event_drinks);
        items.Add(selected_item);

        //c
        selected_item = new Dialog_item("tito_c_", 1, 5, "none", "none", "none", "none");
        items.Add(selected_item);

        //exit -1
        selected_item = new Dialog_item("tito_b1_", 1, 1, lvl_drinks, final_level, "none", "none");
        items.Add(selected_item);

        //exit -2
        selected_item = new Dialog_item("tito_b2_", 1, 1, lvl_drinks, final_level, "none", "none");
        items.Add(selected_item);

        //exit -3
        selected_item = new Dialog_item("tito_b3_", 1, 1, lvl_drinks, final_level, "none", diamond);
        items.Add(selected_item);

        //exit -3 fail
        selected_item = new Dialog_item("tito_b3_", 1, 1, lvl_drinks, lvl_drinks, "none", nodiamond);
        selected_item.dialog_sequence.Add(new Talk_item("tito_drinknodiam_1","talk",true,5f));
        selected_item.dialog_sequence.Add(new Talk_item("tito_drinknodiam_2", "talk", true, 5f));
        selected_item.dialog_sequence.Add(new Talk_item("tito_drinknodiam_3", "talk", true, 5f));
        items.Add(selected_item);

        //exit -4
        selected_item = new Dialog_item("tito_b4_", 1, 1, lvl_drinks, final_level, "none", "none");
        items.Add(selected_item);

        //exit -5
        selected_item = new Dialog_item("tito_b5_", 1, 1, lvl_drinks, final_level, "none", "none");
        items.Add(selected_item);

        //exit -6
        selected_item = new Dialog_item("tito_b6_", 1, 1, lvl_drinks, final_level, "none", "none");
        items.Add(selected_item);



        //exit
        selected_item = new Dialog_item("tito_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);
    }


    public override void select_item(int _indx)
    {
        // The level is tested before the base call, so the flag reflects the level at which the
        // choice was made.
        if (actual_level == lvl_drinks)
            movie = true;
        
        base.select_item(_indx);

       // drink_script is told about every selection, not only those made at the drinks level.
       drink_script.set_drink(selected_item.title, has_diamonds);


    }

    public override void end_conversation()
    {
        if (movie)
        {
            start_movie();
        }
        else {
            base.end_conversation();
        }
    }

    private void start_movie () {
        movie = false;
        movie_step = 0;
        root.Input_blocked = true;
        root.current_cutscene_director = this;
        continue_script();
    }


    public void continue_script()
    {
        movie_step++;
        switch (movie_step) {

            case 1:
                root.create_player_monologe(new string[] { "tito_drinkok_1" }, null);
                break;
            case 2:
                //tito tiembla y lanza el vaso y brillan diamantes
                music_manager.play_sound (sfx_shake);
                tito.SetBool("look", true);
                // animate_give calls continue_script itself two seconds later, which runs case 3.
                Invoke("animate_give", 2f);
                break;
            case 3:
                root.create_player_monologe(new string[] { "tito_drinkok_2" }, null);
                break;
            case 4:
                // Case 4 comes on the call after the second monologue and returns control to the
                // player.
                root.current_cutscene_director = null;
                root.Input_blocked = false;
                break;
            
        }

    }

    private void animate_give () {
        tito.SetBool("look", false);
        tito.SetTrigger("give");
        glass.SetActive(true);

        sp_glass.sprite = sprite_glassfull;
        music_manager.play_sound(sfx_glass);
        continue_script();
    }


}
