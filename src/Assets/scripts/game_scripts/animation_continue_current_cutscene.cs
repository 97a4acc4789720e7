/*
 * Animation-event handler that resumes the running cutscene script, and does nothing when no
 * director is set.
 */
using UnityEngine;

public class animation_continue_current_cutscene : MonoBehaviour 
{
    private void continue_cutscene()
    {
        if (root.current_cutscene_director != null)
        {
            root.current_cutscene_director.continue_script();
        }

    }
}
