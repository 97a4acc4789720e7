/*
 * Combining also consumes one "rusty_chain" after the base combine. Using an empty glass on the
 * bathtub object gives its own refusal line instead of the default.
 */
using UnityEngine;

public class Interactable_combine_to_get_things : Interactable_object {

    public override void combine_with_items_selected() {
        base.combine_with_items_selected();
        root.remove_item("rusty_chain", 1);
    }

    public override void cant_use_item_action() {
        if(display_name== "bath_castle_bathtub_name" && Last_string_item_combine== "empty_glass") {
            create_player_monologe(new string[] { "bath_castle_bathtub_nograb" }, null);
            return;
        }
        base.cant_use_item_action();
    }
}
