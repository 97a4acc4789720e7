/*
 * Gives a scene actor speech: a floating text bubble tinted with the actor's color, plus Animator
 * triggers and flags for talking and emotes. Awake registers the actor by name in
 * root.scene_actors, defaults text_center to this object, and may replace text_color from a table
 * of names. talk reuses or fetches a bubble through set_text, then drives the body with either the
 * "talking" bool or a random talk index. stop_talk undoes that unless Prevent_stop is set, and
 * subclasses override talk and stop_talk.
 */
using UnityEngine;
using System.Collections.Generic;
public class talkable_actor_default_bh : MonoBehaviour, Italkable {

    public Animator body;
    public Color text_color = Color.white;

    // OWN ATTRIBUTES

    public int max_talk_indx = 1;
    public string actor_name = "none";
    public GameObject text_center;
    public bool auto_talk = true;
    public bool auto_emote;
    /// <summary>
    /// This is the inclusive upper bound of the random emote value; with 1 the emote is 0 or 1.
    /// </summary>
    public int emote_max = 1;
    /// <summary>
    /// This probability is compared against Random.value. A value of 1 rolls an emote on every
    /// line, and 0 almost never does.
    /// </summary>
    public float emote_chance = 1f;
    /// <summary>
    /// These are animation names, besides "talk", that also set the talking bool when auto_talk is
    /// on.
    /// </summary>
    public List<string> auto_talk_animations = new List<string>();

    /// <summary>
    /// When true, stop_talk returns without touching the animator, so the current animation keeps
    /// running.
    /// </summary>
    private bool prevent_stop;
    /// <summary>
    /// The bubble is reused across lines for as long as it still targets text_center.
    /// </summary>
    private floating_text text_obj;

    private const string talk_bool_name = "talking";
    private const string emote_bool_name = "emote";
    private const string talk_indx_name = "talk_indx";

    #region REFACTOR

    private static Dictionary<string, int> fe;

    #endregion

    private void Awake()
    {
        //en caso de querer hacerlo default por si acaso.
        if (actor_name != "none")
        {
            // Only named actors are registered; the default "none" keeps an actor out of
            // root.scene_actors.
            root.scene_actors.Add(actor_name, this);
        }
        if (text_center == null)
        {
            // Without an assigned center, the bubble follows this object.
            text_center = this.gameObject;
        }
        // This runs after the name check, so any listed actor_name overrides the color set in the
        // inspector, while unlisted names keep it.
        check_default_color();
    }

    #region POR DEFECTO INMS IMPLEMENTATIONS

    public bool Prevent_stop
    {
        get
        {
            return prevent_stop;
        }

        set
        {
            prevent_stop = value;
        }
    }

    public virtual void talk(string _text, string _anim)
    {
        // create a text instance
        set_text();

        // set_text has just assigned text_obj if it was missing, so it can be used directly here.
        text_obj.Text = _text;
        // With no body, only the text is shown and no animation plays.
        if (body != null)
        {
            if (auto_emote)
            {
                // The emote is reset to 0 first, so a failed roll clears the previous line's
                // emote.
                body.SetInteger(emote_bool_name, 0);
                if(Random.value <= emote_chance)
                {
                    // Random.Range with ints excludes the upper bound, so this yields 0 to
                    // emote_max; for example, emote_max 2 gives 0, 1 or 2.
                    body.SetInteger(emote_bool_name, Random.Range(0, emote_max + 1));
                }
            }
            //check if can talk animation
            if (auto_talk)
            {
                // Any other animation clears the talking bool, but its trigger still fires below.
                if (_anim == "talk" || auto_talk_animations.Contains(_anim))
                {
                    body.SetBool(talk_bool_name, true);
                }
                else
                {
                    body.SetBool(talk_bool_name, false);
                }
                body.SetTrigger(_anim);
            }
            else
            {
                // The integer range excludes max_talk_indx + 1, so values run from 1 to
                // max_talk_indx; for example, 3 gives 1, 2 or 3.
                body.SetInteger(talk_indx_name, Random.Range(1, max_talk_indx + 1));
                body.SetTrigger(_anim);
            }
            
        }
    }

    public virtual void stop_talk()
    {
        if (Prevent_stop) { return; }
        //aqui tenemos que poner si puede hablar si no poner animacion quieto idle
        if (body != null && auto_talk)
        {
            body.SetBool(talk_bool_name, false);
        }
        // Without auto_talk there is no talking bool to clear, so the actor gets the "stand"
        // trigger instead; with a null body, animate only prints a message.
        if (!auto_talk)
        {
            animate();
        }

    }

    public virtual void set_text()
    {
        // On this reuse path only the color is refreshed, so a changed text_color shows on the
        // next line.
        if (text_obj != null && text_obj.is_target(text_center))
        {
            text_obj.Color = text_color;
            return;
        }
        // Otherwise a fresh bubble is taken from the shared text manager and attached to
        // text_center.
        text_obj = root.text_manager.get_text(false);
        text_obj.Color = text_color;
        text_obj.set_target(text_center);
    }

    public virtual void animate(string _state = "stand")
    {
        if (body == null)
        {
            print("no animator found");
            return;
        }
        // This fires the trigger named by _state, which is "stand" by default.
        body.SetTrigger(_state);
    }
    #endregion
    private void check_default_color()
    {
        // Names are matched exactly and with case, as a C# string switch uses ordinal equality.
        switch (actor_name)
        {
            case ("dan"):
                text_color = epic_colors.hexToColor("F7F1D4");
                break;
            case ("walrus"):
                text_color = epic_colors.hexToColor("EDDB82");
                break;
            case ("foxy"):
                text_color = epic_colors.hexToColor("E08585");
                break;
            case ("moongose"):
                text_color = epic_colors.hexToColor("EB7E47");
                break;
            case ("gerard"):
                text_color = epic_colors.hexToColor("BC6939");
                break;
            case ("bernard"):
                text_color = epic_colors.hexToColor("57314B");
                break;
            case ("gio"):
                text_color = epic_colors.hexToColor("9F7F6A");
                break;
            case ("martine"):
                text_color = epic_colors.hexToColor("FAE0C5");
                break;
            case ("missj"):
                text_color = epic_colors.hexToColor("B4639F");
                break;
            case ("mayor"):
                text_color = epic_colors.hexToColor("E0B152");
                break;
            case ("jeffrey"):
                text_color = epic_colors.hexToColor("CC8800");
                break;
            case ("pidgeon"):
                text_color = epic_colors.hexToColor("8386BE");
                break;
            case ("pedro"):
                text_color = epic_colors.hexToColor("E5FF66");
                break;
            case ("dog"):
                text_color = epic_colors.hexToColor("999999");
                break;
            // These two labels share one color through the empty case fall-through.
            case ("vigo_book"):
            case ("vigo"):
                text_color = epic_colors.hexToColor("D06265");
                break;
            case ("steve"):
                text_color = epic_colors.hexToColor("F5C735");
                break;
            case ("jessy"):
                text_color = epic_colors.hexToColor("83CD73");
                break;
            case ("jeff"):
                text_color = epic_colors.hexToColor("B68766");
                break;
            case ("bob"):
                text_color = epic_colors.hexToColor("FDA796");
                break;
            case ("vm"):
                text_color = epic_colors.hexToColor("1BD54E");
                break;
            case ("jack"):
                text_color = epic_colors.hexToColor("EB47EB");
                break;
            case ("betsy"):
                text_color = epic_colors.hexToColor("19E6A1");
                break;
            case ("frank"):
                text_color = epic_colors.hexToColor("9C907C");
                break;
            case ("dom"):
                text_color = epic_colors.hexToColor("826085");
                break;
            //nuevos para piggleton
            case ("pig"):
                text_color = epic_colors.hexToColor("ffc3da");
                break;
            case ("beto"):
                text_color = epic_colors.hexToColor("aff5ff");
                break;
            case ("croc"):
                text_color = epic_colors.hexToColor("b4ffce");
                break;
            case ("dark"):
                text_color = epic_colors.hexToColor("FAE0C5");
                break;
            case ("gill"):
                text_color = epic_colors.hexToColor("b4ffe7");
                break;
            case ("imp"):
                text_color = epic_colors.hexToColor("fcb4ff");
                break;
            case ("jean"):
                text_color = epic_colors.hexToColor("E0B152");
                break;
            case ("merk"):
                text_color = epic_colors.hexToColor("fffca4");
                break;
            case ("pelican"):
                text_color = epic_colors.hexToColor("ECD1FA");
                break;
            case ("rino"):
                text_color = epic_colors.hexToColor("ffe597");
                break;
            case ("spider"):
                text_color = epic_colors.hexToColor("FAE0C5");
                break;
            case ("tito"):
                text_color = epic_colors.hexToColor("fecbff");
                break;
            case ("toad"):
                text_color = epic_colors.hexToColor("FAE0C5");
                break;
            case ("voice"):
                text_color = epic_colors.hexToColor("BC6939");
                break;
            case ("voice2"):
                text_color = epic_colors.hexToColor("FF99BB");
                break;
        }
    }
}
