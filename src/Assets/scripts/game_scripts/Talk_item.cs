/// <summary>
/// Holds one conversation line: its speaker, dialog key, animation name, whether it may be skipped,
/// and a fallback duration in seconds. talk sends the line to the actor, localized by default, and
/// stop_talk ends it. The second constructor finds the speaker from the dialog key itself.
/// </summary>
public class Talk_item
{
    public Italkable actor;
    public string talk_animation;
    public string dialog;
    public bool skip_able;

    /// <summary>
    /// Default line length in seconds; the conversation manager uses it when a line's voice clip
    /// reports no length.
    /// </summary>
    const float time_deff = 5;
    public float time = time_deff;

     public Talk_item( Italkable _actor,  string _diag = "none", string _anim = "talk", bool _skip_able = true, float _time = time_deff)
     {
         actor = _actor;
         talk_animation = _anim;
         dialog = _diag;
         skip_able = _skip_able;
         time = _time;
     }

    public Talk_item( string _diag = "none", string _anim = "talk", bool _skip_able = true, float _time = time_deff)
    {
        actor = root.lookup_for_actor(_diag);
        talk_animation = _anim;
        dialog = _diag;
        skip_able = _skip_able;
        time = _time;
    }
    
    public void talk(bool _localize = true)
    {
        if (_localize)
            actor.talk(root.get_localized_text(dialog), talk_animation);
        else
            actor.talk(dialog, talk_animation);
    }

    public void stop_talk()
    {
        actor.stop_talk();
    }

}
