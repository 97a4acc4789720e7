using UnityEngine;

/// <summary>
/// Plays the assigned clip at the object's position before the normal use completion; with no clip
/// it only completes.
/// </summary>
public class Interactable_sound_when_used : Interactable_object {
    public AudioClip audio_effect;

    public override void complete_use_action() {
        if (audio_effect != null) {
            music_manager.play_sound(audio_effect, transform.position);
        }
        base.complete_use_action();
    }
}
