// Stand-in for the Firebase SDK (not Google's code): the dependency check that root.Start makes
// finds everything available; there is no analytics service here.
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available = 0, UnavailableDisabled, UnavailableInvalid, UnavilableMissing, UnavailablePermission, UnavailableUpdaterequired, UnavailableUpdating, UnavailableOther }

    public class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
    }
}

namespace Firebase.Analytics { public static class FirebaseAnalytics { } }
namespace Firebase.Extensions { public static class TaskExtension { } }
