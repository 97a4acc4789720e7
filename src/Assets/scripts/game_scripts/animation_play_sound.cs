/*
 * Animation-event handler that plays the given clip at this object's position.
 */
using UnityEngine;

public class animation_play_sound : MonoBehaviour {

    private void play_sound(AudioClip _SFX)
    {
        music_manager.play_sound(_SFX, transform.position);
    }
}
