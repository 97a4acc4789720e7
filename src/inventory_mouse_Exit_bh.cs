using UnityEngine;
/// <summary>
/// It send's the mouse exit detection to the inventory when the mouse is in the open inventory boundaries.
/// </summary>
public class inventory_mouse_Exit_bh : MonoBehaviour
{

    /// <summary>
    /// It sends a Message to the inventory.
    /// </summary>
    void OnMouseEnter()
    {
        // SendMessage only reaches components on this same GameObject.
        SendMessage("MouseExit");
    }

    /// <summary>
    /// It sends the click in the close sing to the inventory.
    /// </summary>
	void OnMouseUpAsButton()
    {
        // click_exit is private on Inventory_bh. SendMessage reaches it only where Inventory_bh is
        // on the same GameObject as this component.
        SendMessage("click_exit");
    }
}
