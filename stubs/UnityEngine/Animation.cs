// Stand-in for the Unity engine (not Unity's code): an Animator without clips. It keeps its parameters,
// layers and the state it was told to play; animation events and state callbacks come from the host.
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object { }

    public struct AnimatorStateInfo
    {
        internal string state;
        public float normalizedTime, length;
        public bool IsName(string name) { return state == name; }
        public int shortNameHash { get { return state == null ? 0 : state.GetHashCode(); } }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        List<string> layers = new List<string> { "Base Layer" };
        Dictionary<int, float> weights = new Dictionary<int, float>();
        Dictionary<int, string> states = new Dictionary<int, string>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (v is bool ? (bool)v : (v as string) == "trigger"); }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int ? (int)v : 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float ? (float)v : 0f; }
        // a trigger stays set (GetBool reads it) until a transition, here the host, consumes it with ResetTrigger
        public void SetTrigger(string name) { parameters[name] = "trigger"; }
        public void ResetTrigger(string name) { parameters.Remove(name); }

        // layers are named as the scripts ask for them: the controller's layers are the ones its scripts use
        public int GetLayerIndex(string name)
        {
            int i = layers.IndexOf(name);
            if (i < 0) { layers.Add(name); i = layers.Count - 1; }
            return i;
        }
        public string GetLayerName(int index) { return index >= 0 && index < layers.Count ? layers[index] : null; }
        public int layerCount { get { return layers.Count; } }
        public void SetLayerWeight(int index, float weight) { weights[index] = weight; }
        public float GetLayerWeight(int index) { float w; return weights.TryGetValue(index, out w) ? w : (index == 0 ? 1f : 0f); }

        public void Play(string state) { Play(state, 0, 0f); }
        public void Play(string state, int layer) { Play(state, layer, 0f); }
        public void Play(string state, int layer, float normalizedTime) { states[layer < 0 ? 0 : layer] = state; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            string s; states.TryGetValue(layer, out s);
            return new AnimatorStateInfo { state = s, length = 1f };
        }
    }

    public class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() { return new T(); }
    }
}
