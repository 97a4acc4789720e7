/*
 * Scripts martine serving a mint drink. start_cutscene stops the player's actions, blocks input,
 * and begins a fifteen-line exchange with sniff, sip and drink actions mixed in. The player then
 * grabs while martine hands over a glass and says one more line, and the empty_glass item is added
 * at the end. Start looks up martine on this same object, replacing any value assigned in the
 * inspector.
 */
using UnityEngine;

public class martine_mint_cutscene : cutscene_director
{
    public talkable_actor_default_bh martine;
    /// <summary>
    /// Property over the same martine field; reading and writing it goes straight to that field.
    /// </summary>
    public talkable_actor_default_bh Martine
    {
        get => martine;
        set => martine = value;
    }

    // Use this for initialization
    public override void Start()
    {
        martine = GetComponent<talkable_actor_default_bh>();
    }

    public void start_cutscene()
    {
        // Clears the player's actions and blocks input before registering this director and
        // continuing, so the player cannot act during the exchange.
        root.player_script.clean_character_actions();
        root.Input_blocked = true;
        root.current_cutscene_director = this;
        continue_script();
    }

    public override void check_script( int _step =1)
    {
        switch(_step)
        {
            case 01:
                list_talk.Add(new Talk_item("martine_mint_1", "talk", true, 5));
                list_talk.Add(new Talk_item("martine_mint_2", "talk", true, 5));
                list_talk.Add(new Talk_item("martine_mint_3", "talk", true, 5));
                // Action entries use false and a short number instead of true and 5, for example
                // 0.7 for sniff and 2.2 for sip.
                list_talk.Add(new Talk_item("martine_mint_4", "sniff", false, 0.7f));
                list_talk.Add(new Talk_item("martine_mint_5", "talk", true, 5));
                list_talk.Add(new Talk_item("martine_mint_6", "talk", true, 5));
                list_talk.Add(new Talk_item("martine_mint_7", "sip", false, 2.2f));
                list_talk.Add(new Talk_item("martine_mint_8", "talk", true, 5));
                list_talk.Add(new Talk_item("martine_mint_9", "drink", false, 1));
                list_talk.Add(new Talk_item("martine_mint_10", "talk", true, 5));
                list_talk.Add(new Talk_item("martine_mint_11", "talk", true, 5));
                list_talk.Add(new Talk_item("martine_mint_12", "talk", true, 5));
                list_talk.Add(new Talk_item("martine_mint_13", "talk", true, 5));
                list_talk.Add(new Talk_item("martine_mint_14", "talk", true, 5));
                list_talk.Add(new Talk_item("martine_mint_15", "talk", true, 5));
                set_conversation( list_talk, true);
                list_talk.Clear();
            break;

            case 02:
                root.player_script.animate("grab");
                // Invoke finds give_glass by its name string, so renaming the method means
                // updating this string. It fires 0.5 seconds into the 2-second timer, and the
                // hand-over plays partway through the wait.
                Invoke("give_glass", 0.5f);
                set_timer(2);
            break;

            case 03:
                list_talk.Add(new Talk_item("martine_mint_16", "talk", true, 5));
                // list_talk was cleared in step 1, so this conversation holds only
                // martine_mint_16.
                set_conversation(list_talk, true);
            break;

            case 04:
                // The glass is added only in the last step, after the final line.
                root.add_item("empty_glass", 1, true);
                end_cutscene();
            break;
        }
        step_indx++;
    }

    void give_glass()
    {
        // Triggers martine's hand-over animation and ends the player's grab started in step 2.
        martine.body.SetTrigger("give_glass");
        root.player_script.animate("end_grab");
    }
    public override void end_cutscene()
    {
        base.end_cutscene();

    }
}
