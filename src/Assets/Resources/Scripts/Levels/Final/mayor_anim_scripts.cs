/*
 * Reveals the pills object when the scene starts, but only if the event mayor_d_1 has already been
 * recorded.
 */
using UnityEngine;

public class mayor_anim_scripts : MonoBehaviour
{
    public Animator body;

    public GameObject pills;

	// Use this for initialization
	void Start () 
    {
        if(root.get_event("mayor_d_1"))
        {
            noflan();
        }
	}

    void noflan()
    {
        pills.SetActive(true);
    }
}
