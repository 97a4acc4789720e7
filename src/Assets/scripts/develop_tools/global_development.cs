/*
 * A process-wide flag with default true; hide_dev_tools checks it in Awake.
 */
using UnityEngine;

public static class global_development {

    public static bool hide_develop_tools = true;

}
