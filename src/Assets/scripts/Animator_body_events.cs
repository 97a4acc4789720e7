using UnityEngine;

// On a character's body (the Animator's object): the body's clips send their animation events here
// and they go on to the character (grab / end_grab clips, steps of the walk clips)
public class Animator_body_events : MonoBehaviour {

    public Game_Character _script;

    public void complete_use_animation() {
        _script.complete_use_animation();
    }

    public void end_use_animation() {
        _script.end_use_animation();
    }

    public void step_sound_one() {
        _script.step_sound_one();
    }

    public void step_sound_two() {
        _script.step_sound_two();
    }
}
