/*
 * Receives the hook animation's callbacks: one closes the door with its sound, the other shows the
 * player again, hides itself and starts the door's walk_to_hold.
 */
using UnityEngine;

public class cidcane_script : MonoBehaviour {
    public Interactable_dog_house_door doorscript;
    public void close_door() {
        doorscript.sound_close();
        doorscript.close_door();
    }

    public void end_movie() {
        root.player_script.show_body(); 
        gameObject.SetActive(false);
        doorscript.walk_to_hold();
    }
}
