// Stand-in for the Unity engine (not Unity's code): scenes by name. There are no scene files: loading a
// scene removes the old scene's objects (not those kept with DontDestroyOnLoad), makes the new one
// active and raises sceneLoaded, in which the host builds the new scene's content.
using System;
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        string scene_name;
        internal Scene(string name) { scene_name = name; }
        public string name { get { return scene_name; } }
        public bool IsValid() { return scene_name != null; }
    }

    public static class SceneManager
    {
        internal static Scene active = new Scene("");
        internal static float load_time;
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string name) { LoadSceneAsync(name); }
        public static AsyncOperation LoadSceneAsync(string name)
        {
            AsyncOperation op = new AsyncOperation();
            op.on_activate = () => { load_time = Time.time; Host.activate_scene(name); };
            Host.operations.Add(op);
            return op;
        }
        // a handler at a time, what it builds woken (Awake, OnEnable) before the next one hears of the scene:
        // as in Unity, the scene's objects are awake, and may have subscribed, when sceneLoaded reaches them
        internal static void raise_loaded()
        {
            for (int i = 0; sceneLoaded != null && i < sceneLoaded.GetInvocationList().Length; i++)
            {
                UnityAction<Scene, LoadSceneMode> handler = (UnityAction<Scene, LoadSceneMode>)sceneLoaded.GetInvocationList()[i];
                // The mode is always Single: this stub has no additive loading, unlike Unity,
                // which also raises sceneLoaded with Additive.
                Host.Build(() => handler(active, LoadSceneMode.Single));
            }
        }
        internal static void reset() { active = new Scene(""); sceneLoaded = null; load_time = 0; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}
