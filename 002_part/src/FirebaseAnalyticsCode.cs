/*
 * Turns on Firebase Analytics collection once the platform dependencies check as available, and
 * logs events that arrive as comma-separated text. Awake checks the dependencies. If they are
 * missing, it tries to fix them asynchronously and initializes only if a recheck then passes.
 */
using Firebase;
using UnityEngine;

public class FirebaseAnalyticsCode : MonoBehaviour
{
    DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;

    void Awake()
    {
        dependencyStatus = FirebaseApp.CheckDependencies();
        if (dependencyStatus != Firebase.DependencyStatus.Available)
        {
            Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
            {
                dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
                if (dependencyStatus == Firebase.DependencyStatus.Available)
                {
                    InitializeFirebase();
                }
            });
        }
        else
        {
            InitializeFirebase();
        }
    }

    void InitializeFirebase()
    {
        Firebase.Analytics.FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);
    }

    void OnDestroy()
    {

    }

    public void AnalyticsSend(string str)
    {
        // Expects "event,parameter,integer". For example, "stage,level,3" logs event stage with
        // level = 3. Fewer than three fields, or a non-integer third field, throws.
        string[] strSplit = str.Split(","[0]);
        Firebase.Analytics.FirebaseAnalytics.LogEvent(strSplit[0], strSplit[1], int.Parse(strSplit[2]));
    }
}
