// Stand-ins for the Java classes the scripts reach through AndroidJavaClass/AndroidJavaObject,
// each a small C# class named like the Java one: the phone's activity and display metrics (a
// phone 360 density-independent pixels wide, at the engine stand-in's screen size), and the ad
// network's Java side (its log switch and its interstitial, which loads when given a frame id,
// shows once loaded, and closes when dismissed), printing what it is asked.
using System;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static android.app.Activity currentActivity = new android.app.Activity();
    }
}

namespace android.app
{
    public class Activity
    {
        public android.view.WindowManager getWindowManager() { return new android.view.WindowManager(); }
    }
}

namespace android.view
{
    public class WindowManager
    {
        public Display getDefaultDisplay() { return new Display(); }
    }

    public class Display
    {
        public void getRealSize(android.graphics.Point size) { size.x = Screen.width; size.y = Screen.height; }
        public void getMetrics(android.util.DisplayMetrics metrics) { metrics.density = Screen.width / 360f; }
    }
}

namespace android.graphics
{
    public class Point
    {
        public int x, y;
    }
}

namespace android.util
{
    public class DisplayMetrics
    {
        public float density;
    }
}

namespace net.zucks.util
{
    public class ZucksLog
    {
        public static void show() { Console.WriteLine("[Zucks] log shown"); }
        public static void hide() { Console.WriteLine("[Zucks] log hidden"); }
    }
}

namespace net.zucks.unity
{
    public class ZucksInterstitial
    {
        readonly AndroidJavaProxy listener;
        bool loaded;
        bool showing;

        public ZucksInterstitial(AndroidJavaProxy listener) { this.listener = listener; }

        void Raise(string callback) { listener.Invoke(callback, new object[0]); }

        public void load(string frameId, string unityVersion, string pluginVersion)
        {
            Console.WriteLine("[Zucks] interstitial load, frame " + frameId + ", engine " + unityVersion + ", plug-in " + pluginVersion);
            loaded = !string.IsNullOrEmpty(frameId);
            Raise(loaded ? "onReceiveAd" : "onLoadFailAd");
        }

        public void show()
        {
            if (!loaded)
            {
                Raise("onShowFailAd");
                return;
            }
            Console.WriteLine("[Zucks] interstitial shown");
            loaded = false;
            showing = true;
            Raise("onShowAd");
        }

        public void dismiss()
        {
            if (!showing) return;
            Console.WriteLine("[Zucks] interstitial dismissed");
            showing = false;
            Raise("onDismissAd");
        }

        public void destroy()
        {
            Console.WriteLine("[Zucks] interstitial released");
            loaded = showing = false;
        }
    }
}
