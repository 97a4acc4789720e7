/*
 * Sets up a conversation whose extra topics unlock through separate events, and rewrites one
 * entry's lines at runtime. check_branches_events maps four events to the branch tags "b", "b1",
 * "b1a" and "golden", and create_tree registers items with those tags. start_dialog intercepts the
 * item titled "pigleton_b1a_1" and builds its talk list from three food events. It then hands that
 * list straight to root.text_manager instead of using the base flow.
 */
using UnityEngine;
using System.Collections.Generic;

public class piggleton_dialogtree : Dialog_tree 
{
    public piggleton_dialogtree() 
    {
    }

    public override void Start()
    {
        base.Start();
    }

    //Aqui van los eventos siempre,que puede cambiar en la historia
    public override void check_branches_events()
    {
        base.check_branches_events();
        // Each check is independent, so several tags can be on at once; nothing here turns a tag
        // off.
        if(root.get_event("cidknowromerocript"))
        {
            set_branch("b", true);
        }
        if(root.get_event("pigleton_b_1"))
        {
            set_branch("b1", true);
        }        
        if(root.get_event("pigleton_b1_1"))
        {
            set_branch("b1a", true);
        }
        if(root.get_event("cursedtrophy"))
        {
            set_branch("golden", true);
        }
    }    

    //Añadir cada conversacion con sus respectivos items,
    //los items que no se añadan no aparecerán en la conversacion
    public override void create_tree()
    {
        //init conversation
        selected_item = new Dialog_item("pigleton_intro_", 1, 5, "none", "none", "none", "none");
        selected_item.disapear_after_dialog();

        starting_dialog = selected_item;
        
        selected_item = new Dialog_item("pigleton_introb_",1,2,"none","none","none","none");
        secondary_start_dialog = selected_item;

        //items
        //always children
        selected_item = new Dialog_item("pigleton_a_", 1, 11, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("pigleton_b_", 1, 6, "none", "none", "none", "b");
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        selected_item = new Dialog_item("pigleton_b1_", 1, 15, "none", "none", "none", "b1");
        selected_item.disapear_after_dialog();
        items.Add(selected_item);

        selected_item = new Dialog_item("pigleton_b1a_", 1, 1, "none", "none", "none", "b1a");
        items.Add(selected_item);

        selected_item = new Dialog_item("pigleton_c_", 1, 7, "none", "none", "none", "none");
        items.Add(selected_item);


        selected_item = new Dialog_item("pigleton_d_", 1, 3, "none", "none", "none", "golden");
        items.Add(selected_item);

        selected_item = new Dialog_item("pigleton_e_", 1, 10, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("pigleton_f_", 1, 4, "none", "none", "none", "none");
        items.Add(selected_item);

        selected_item = new Dialog_item("pigleton_exit_", 1, 2, "none", final_level, "none", "none");
        items.Add(selected_item);
    }

    //hack to change shport of food
    public override void start_dialog(Dialog_item _diag)
    {
        // The match is on title, so this path runs only for an item whose title equals this exact
        // string.
        if (_diag.title == "pigleton_b1a_1")
        {
            int last_index = 0;
            List<Talk_item> temp_items = new List<Talk_item>();

            temp_items.Add(new Talk_item("pigleton_b1a_1", "talk", true, 5f));
            temp_items.Add(new Talk_item("pigleton_b1_11_dem", "talk", true, 5f));
            // This records where the optional food lines begin, which is index 2, after the two
            // fixed lines.
            last_index = temp_items.Count;
            if (!root.get_event("gsandwitchpig"))
            {
                temp_items.Add(new Talk_item("pigleton_b1_11_1", "talk", true, 5f));
            }
            if (!root.get_event("gfernetpig"))
            {
                temp_items.Add(new Talk_item("pigleton_b1_11_2", "talk", true, 5f));
            }
            if (!root.get_event("gsuflepig"))
            {
                temp_items.Add(new Talk_item("pigleton_b1_11_3", "talk", true, 5f));
            }
            // The test is true only when at least two food lines were added. If none of the three
            // events is recorded, Count is 5 and 2 < 4, so "and" goes in at index 4, just before
            // the third food line. With a single food line Count is 3, 2 < 2 fails, and no "and"
            // is inserted.
            if (last_index < temp_items.Count - 1)
            {
                temp_items.Insert(temp_items.Count - 1, new Talk_item("pigleton_b1_11_and", "talk", true, 5f));
            }
            // The closing line is always appended, even when no food line was added.
            temp_items.Add(new Talk_item("pigleton_b1_11_oink", "talk", true, 5f));
            root.text_manager.set_conversation(temp_items, true);
            // Returning here skips base.start_dialog, so the base flow never handles this item.
            return;
        }
        base.start_dialog(_diag);
    }	
}
