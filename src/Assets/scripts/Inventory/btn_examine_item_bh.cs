/*
 * Shows a localized "exam" hint followed by the parent item's name while the pointer is over the
 * button. Clicking clears that hint and tells the parent item to examine itself.
 */
using UnityEngine;

public class btn_examine_item_bh : MonoBehaviour
{

    public item_inventory_bh parent;

    private string Exam_text
    {
        get
        {
            return (root.get_localized_text("exam") + " " + parent.LocalizedName);
        }
    }

    void OnMouseUpAsButton()
    {
        root.text_manager.txt_mouse.clear(Exam_text);
        parent.examine_item();
    }

    void OnMouseEnter()
    {
        root.text_manager.txt_mouse.Text = Exam_text;
    }

    void OnMouseExit()
    {
        root.text_manager.txt_mouse.clear(Exam_text);
    }


}
