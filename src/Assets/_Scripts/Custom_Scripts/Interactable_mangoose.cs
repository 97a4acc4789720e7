using UnityEngine;

// The graveyard mongoose: its dialog's movie makes it walk off, it slips and its wallet falls where Cid can grab it
public class Interactable_mangoose : Interactable_actor {
    public static Interactable_mangoose instance;
    public GameObject wallet;

    public override void Start() {
        instance = this;
        base.Start();
        wallet.SetActive(root.get_event(constNames.mangoose_slips));
    }

    //sent by mangoose_dialogTree_graveyard when its dialog reaches the movie
    public void start_movie_walking() {
        dialog_tree.dialog_actor.body.SetTrigger("walk");
    }

    //animation event of the walk: the wallet drops (the first time only) and the conversation gives control back
    public void wallet_fall() {
        if (!root.get_event(constNames.mangoose_slips))
            wallet.SetActive(true);
        root.add_event(constNames.mangoose_slips);
        dialog_tree.end_conversation();
    }
}
