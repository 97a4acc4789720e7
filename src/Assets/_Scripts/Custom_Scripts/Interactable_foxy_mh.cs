using UnityEngine;

// Foxy at the mayor's house: her hole keeps Cid from walking through her; shown the wallet or the rabbit foot,
// she starts the cutscene in which she may leave
public class Interactable_foxy_mh : Interactable_actor {
    public bool auto_activate_hole = true;
    public HoleNodeGrid hole;
    public Game_Character foxy;
    public foxy_leaves_Cutscene leaves_cutscene;

    public override void Start() {
        base.Start();
        if (root.get_event(constNames.event_foxy_leaves)) {
            gameObject.SetActive(false);
        } else if (auto_activate_hole) {
            hole.gameObject.SetActive(true);
        }
    }

    public override void use_with_item_selected() {
        check_combinations(new string[] { constNames.rabitfoot, constNames.mongoose_wallet });
    }

    public override void combine_with_items_selected() {
        leaves_cutscene.start_movie(foxy, Last_string_item_combine == constNames.rabitfoot);
    }

    //Foxy goes: her event is kept and her place is free to walk
    public void foxy_leaves() {
        root.add_event(constNames.event_foxy_leaves);
        hole.gameObject.SetActive(false);
    }
}
