using UnityEngine;

namespace ZucksAdNetwork {

/// <summary>
/// ZucksAdNetworkLog.
/// </summary>
public class ZucksAdNetworkLog : MonoBehaviour {



    /// <summary>
    /// Show this instance.
    /// </summary>
    public static void Show() {
        // The Java class handle is disposed right after the call, so nothing is held between
        // calls.
        using (var bridge = new AndroidJavaClass("net.zucks.util.ZucksLog")) {
            bridge.CallStatic("show");
        }
    }

    /// <summary>
    /// Hide this instance.
    /// </summary>
    public static void Hide() {
        // Same pattern as Show; the native log stays hidden until Show is called again.
        using (var bridge = new AndroidJavaClass("net.zucks.util.ZucksLog")) {
            bridge.CallStatic("hide");
        }
    }
}

}
