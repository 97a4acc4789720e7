/*
 * Extends the default talkable actor so that several extra Animators mirror the "talking" flag of
 * the main body. Each override runs the base behaviour first, then applies the same bool to every
 * Animator in bodys.
 */
using UnityEngine;
public class multyple_talkable_actors : talkable_actor_default_bh {

    public Animator[] bodys;

    #region REIMPLEMENTED_METHODS
    public override void talk(string _text, string _anim)
    {
        base.talk(_text, _anim);
        if (auto_talk)
        {
            if (_anim == "talk" || auto_talk_animations.Contains(_anim))
            {
                foreach (Animator ani in bodys)
                {
                    ani.SetBool("talking", true);
                }
            }
            else
            {
                foreach (Animator ani in bodys)
                {
                    ani.SetBool("talking", false);
                }
            }
        }
    }
    /// <summary>
    /// This loop runs even when Prevent_stop makes base.stop_talk return early, and it runs whether
    /// or not auto_talk is set.
    /// </summary>
    public override void stop_talk()
    {
        base.stop_talk();
        foreach (Animator ani in bodys)
        {
            ani.SetBool("talking", false);
        }
    }

    #endregion
}
