// Stand-in for the platform's game service (Unity's Social API over Google Play Games / Game Center; no
// such service here): signing in succeeds for a local player, and reported progress goes nowhere.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser = new LocalUser();
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { callback(true); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    class LocalUser : ILocalUser
    {
        public bool authenticated { get; private set; }
        public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
    }
}
