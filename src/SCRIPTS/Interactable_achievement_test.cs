/*
 * Test object: look adds one of every name in constNames.itemsNames and then re-enables input, use
 * loads "arcade_ending", and talk records an achievement before the normal talk.
 */
using UnityEngine;

public class Interactable_achievement_test : Interactable_object {
    public override void Start() {
        string[] all_a = root.get_all_achievements();
        foreach (string item in all_a) {
        }
        base.Start();
    }
    public override void look_action() {
        root.Input_blocked = true;
        foreach (string item in constNames.itemsNames) {
            root.add_item(item, 1, true);
        }
        print(root.inventory.get_delay_show_item());
        root.Input_blocked = false;
    }

    public override void use_action() {
        root.change_scene("arcade_ending",true,true);
    }

    public override void talk_action() {
        root.add_achievement("test_achiev_stat_20");
        base.talk_action();
    }
}
