// Stand-in for the game's wrapper over the Steam client (not Valve's code, and no Steam here): the client
// counts as started, and the achievements set on it are kept in memory until clear_achiev.
using System.Collections.Generic;
using UnityEngine;

public class SteamManager : MonoBehaviour
{
    public List<string> achievements = new List<string>();

    public bool api_is_initialized() { return true; }

    public void set_achievement(string name)
    {
        if (!achievements.Contains(name)) achievements.Add(name);
    }

    public void clear_achiev() { achievements.Clear(); }
}
