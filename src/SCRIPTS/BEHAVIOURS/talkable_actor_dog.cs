using UnityEngine;

/// <summary>
/// A talkable actor with one special animation, "shotgun".
/// </summary>
public class talkable_actor_dog : talkable_actor_default_bh
{
    public talkable_actor_dog() { }

    //sobreescribimos la funcion para procesar animaciones diferentes
    public override void talk(string _text, string _anim)
    {
        //si tiene disparo entonces no mandamos todo eso de las emociones
        if (_anim == "shotgun")
        {
            // body is not null-checked on this path. The line's text is not shown and no emote is
            // rolled.
            body.SetTrigger("go");
            return;
        }
        // Every other animation goes through the normal talk path.
        base.talk(_text, _anim);
    }
}
