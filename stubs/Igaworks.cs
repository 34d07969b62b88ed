// Stand-in for the Igaworks (Adbrix) plug-in, which no registry serves here: called members only,
// each printing what it is asked.
using System;

namespace IgaworksUnityAOS
{
    public class IgaworksUnityPluginAOS
    {
        static void Print(string what) { Console.WriteLine("[Igaworks] " + what); }

        public static void InitPlugin() { Print("init"); }

        public class Common
        {
            public static void setUserId(string userId) { Print("user " + userId); }
            public static void startSession() { Print("session start"); }
            public static void endSession() { Print("session end"); }
        }

        public class LiveOps
        {
            public static void initialize() { Print("live ops init"); }
            public static void enableService(bool enable) { Print("live ops service " + enable); }
            public static void resume() { Print("live ops resume"); }
        }

        public class Adbrix
        {
            public static void retention(string activityName) { Print("retention " + activityName); }
        }
    }
}
