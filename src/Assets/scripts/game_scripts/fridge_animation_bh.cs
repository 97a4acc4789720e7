/*
 * Animation-event handlers; both move the current conversation on to its next line.
 */
using UnityEngine;

public class fridge_animation_bh : MonoBehaviour 
{
    public Int_fridge _script;

    public void fridge_talk()
    {
        root.text_manager.next_item();
    }

    public void door_is_closed()
    {
        root.text_manager.next_item();
    }
}
