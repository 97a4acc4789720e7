/*
 * Plays foxy's reaction to an item, chosen by the flag passed to start_movie: one branch records
 * rabitfootshow, the other walletshow. Once both events exist, foxy gets six more lines and walks
 * off to foxy_leave_position. The player then says three lines, and foxy's object is hidden.
 * Otherwise the scene ends after that branch's shorter lines. Start does nothing here, so
 * start_movie is what begins the sequence.
 */
using UnityEngine;

public class foxy_leaves_Cutscene : cutscene_director
{
    /// <summary>
    /// Character handed in by start_movie; step 2 walks it off when foxy leaves.
    /// </summary>
    Game_Character foxy;
    /// <summary>
    /// Flag from start_movie: true picks the rabbit-foot lines and event, false picks the wallet
    /// ones.
    /// </summary>
    bool walrus;
    /// <summary>
    /// Set in step 1 only when both item events exist, and read by step 2; nothing in this class
    /// sets it back to false.
    /// </summary>
    bool foxy_should_go;
    public GameObject foxy_leave_position;
    public Interactable_foxy_mh foxy_script;

    public override void Start()
    {

    }

    public void start_movie( Game_Character _foxy, bool _wal)
    {
        foxy = _foxy;
        root.Input_blocked = true;
        root.current_cutscene_director = this;
        walrus = _wal;
        // Resets to step 1 before continuing, so the director starts from the beginning each time
        // start_movie is called.
        step_indx = 1;
        continue_script();

    }

    public override void check_script(int _step = 1)
    {
        switch (_step)
        {
            case 01:
                if (walrus)
                {
                    list_talk.Add(new Talk_item("foxy_item_rabitf_1", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_rabitf_2", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_rabitf_3", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_rabitf_4", "talk", true, 5));
                    root.add_event("rabitfootshow");
                }
                else
                {
                    list_talk.Add(new Talk_item("foxy_item_wallet_1", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_wallet_2", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_wallet_3", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_wallet_4", "talk", true, 5));
                    root.add_event("walletshow");
                }

                //foxy talk: (if the two events are added)
                if (root.get_event("rabitfootshow") && root.get_event("walletshow"))
                {
                    // This test runs right after the current item's event is added, so the second
                    // item shown completes the pair. For example, with the wallet shown earlier
                    // and the rabbit foot now, step 1 adds rabitfootshow, both events are set, and
                    // the rescue lines follow the rabbit-foot lines.
                    list_talk.Add(new Talk_item("foxy_item_gorescue_1", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_gorescue_2", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_gorescue_3", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_gorescue_4", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_gorescue_5", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_gorescue_6", "talk", true, 5));

                    foxy_should_go = true;
                }

                //foxy talk
                else if (walrus)
                {
                    // Only one item has been shown so far; the cantgo lines match the branch just
                    // taken.
                    list_talk.Add(new Talk_item("foxy_item_rabitf_cantgo_1", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_rabitf_cantgo_2", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_rabitf_cantgo_3", "talk", true, 5));
                }
                else
                {
                    list_talk.Add(new Talk_item("foxy_item_wallet_cantgo_1", "talk", true, 5));
                    list_talk.Add(new Talk_item("foxy_item_wallet_cantgo_2", "talk", true, 5));
                }
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 02:
                // When foxy stays, end_cutscene is called here and steps 3 and 4 are not used in
                // this run.
                if (foxy_should_go)
                {
                    foxy_script.foxy_leaves();
                    foxy.set_as_director_target();
                    foxy.walk_to(foxy_leave_position);
                    // The player's look target becomes this director's object while foxy walks
                    // away; step 4 clears it with null.
                    root.player_script.set_look_follow_target( this.gameObject);
                }
                else
                    end_cutscene();
                break;

            case 03:
                //cid line after
                list_talk.Add(new Talk_item("cid_lines_after_foxy_leaves_1", "talk", true, 5));
                list_talk.Add(new Talk_item("cid_lines_after_foxy_leaves_2", "talk", true, 5));
                list_talk.Add(new Talk_item("cid_lines_after_foxy_leaves_3", "talk", true, 5));
                set_conversation(list_talk, true);
                list_talk.Clear();
                break;

            case 04:
                // Ends the scene first, then clears the player's look target and hides
                // foxy_script's object, so foxy is gone once the scene closes.
                end_cutscene();
                root.player_script.set_look_follow_target( null);
                foxy_script.gameObject.SetActive(false);
                break;
        }
        step_indx++;
    }

    public override void end_cutscene()
    {
        base.end_cutscene();
    }
}
