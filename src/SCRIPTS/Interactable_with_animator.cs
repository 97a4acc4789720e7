using UnityEngine;

/// <summary>
/// Fires the "go" trigger on body after the normal use completion.
/// </summary>
public class Interactable_with_animator : Interactable_object {
    public Animator body;

    public override void complete_use_action() {
        base.complete_use_action();

        body.SetTrigger("go");
    }
}
