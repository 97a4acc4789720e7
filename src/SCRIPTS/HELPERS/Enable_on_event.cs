using UnityEngine;

//script to enable an object when an event has ocurred
public class Enable_on_event : MonoBehaviour {

    public GameObject go;
    public string event_name = "none";

    private void Start()
    {
        // Skipped when no event is named or no target is set.
        if (event_name != "none" && go != null)
        {
            if (root.get_event(event_name))
            {
                // This only ever enables. If the event is unset, go keeps the active state it was
                // given.
                go.SetActive(true);
            }
        }      
    }
}
