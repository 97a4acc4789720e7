/*
 * In Awake, makes this object's sprite fully transparent when both the global flag and hide_this
 * are true.
 */
using UnityEngine;

public class hide_dev_tools : MonoBehaviour {

    public bool hide_this = true;

    void Awake()
    {

        if (global_development.hide_develop_tools && hide_this)
        {
            calculation.change_alpha(0, GetComponent<SpriteRenderer>());
        }
    }

}
