using UnityEngine;

// Door of the mayor's office: Cid may go through once Miss J let him in
public class Interactable_mayor_office_door : Interactable_object {

    public bool check_door() {
        return root.get_event(constNames.cid_can_enter_mayors_office);
    }
}
