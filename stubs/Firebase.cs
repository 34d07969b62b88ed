// Stand-in for the Firebase plug-in (Firebase, Firebase.Analytics), which no registry serves here:
// called members only. The dependencies are there; an event is printed once collection is on.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public class FirebaseApp
    {
        public static DependencyStatus CheckDependencies() { return DependencyStatus.Available; }
        public static Task<DependencyStatus> FixDependenciesAsync() { return Task.FromResult(CheckDependencies()); }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        static bool enabled;

        public static void SetAnalyticsCollectionEnabled(bool enabled) { FirebaseAnalytics.enabled = enabled; }

        public static void LogEvent(string name, string parameterName, int parameterValue)
        {
            if (enabled) Console.WriteLine("[Firebase] event " + name + " " + parameterName + "=" + parameterValue);
        }
    }
}
