/*
 * Plays one clip picked at random from aClips, and skips a null or empty array.
 */
using UnityEngine;

public class animation_random_sound :MonoBehaviour 
{
    public AudioClip[] aClips;

    public void play_sound()
    {
        if (aClips != null && aClips.Length > 0)
            music_manager.play_sound(aClips[Random.Range(0, aClips.Length)]);
    }

}
