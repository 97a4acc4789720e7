using UnityEngine;

//script to disable ganes when event has not been generate yes
public class Disable_on_events : MonoBehaviour {

    //eventos necescarios para que desaparezca
    public string[] events_disable;
    private bool enamble;

    public HoleNodeGrid hole; //reference to parent hole

    //sobrecarga para meter varios eventos
    private void Start()
    {
        // An empty or unset list leaves enamble false, so the object is always deactivated.
        if (events_disable != null && events_disable.Length > 0)
        {
            for(int i=0;i<events_disable.Length;i++)
            {
                // A single unraised event is enough to keep the object. It is disabled only when
                // every listed event has been raised.
                if(!root.get_event(events_disable[i]))
                {
                    enamble = true;
                }
            }
        }
        this.gameObject.SetActive(enamble);
        if (hole != null)
        {
            // The hole is switched with the same value so it stays in step with this object.
            hole.setactive(enamble);
        }
    }
}
