/*
 * Gives several different items per grab. The first entry of grab_items becomes grab_id, so the
 * array must not be empty.
 */
using UnityEngine;

public class Interactable_multyple_items : Interactable_object {
    public string[] grab_items;

    public override void Start() {
        grab_id = grab_items[0];
        base.Start();
    }

    /// <summary>
    /// Example: quantity 3, grab_quantity 2. The first grab gives 2 of every listed item and leaves
    /// 1. The second gives only that 1 of the first item, reaches 0, records grab_event and runs
    /// the disappear check.
    /// </summary>
    public override void grab_item() {
        if (check_grab_id()) {
            if (quantity >= grab_quantity) {
                add_all_items();
                if (!unlimited_quantity) {
                    quantity -= grab_quantity;
                }
            }
            else if (quantity > 0) {
                root.add_item(grab_id, quantity, true);
                quantity = 0;
            }
            if (quantity <= 0) {
                root.add_event(grab_event);
                check_if_item_should_disapear();
            }
        }
    }
    void add_all_items() {
        for (int i = 0; i < grab_items.Length; i++) {
            root.add_item(grab_items[i], grab_quantity, true);
        }
    }
}
