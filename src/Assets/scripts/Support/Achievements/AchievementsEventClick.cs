/*
 * Forwards the configured event message, with the given action, to EventExecute; does nothing when
 * no message is set.
 */
using UnityEngine;

public class AchievementsEventClick : MonoBehaviour
{
    [SerializeField]
    private string eventMessage;

    public void EventClick(string action)
    {
        if (!string.IsNullOrEmpty(eventMessage))
        {
            AchievementsEventlistener.EventExecute(eventMessage, false, action);
        }
    }
}
