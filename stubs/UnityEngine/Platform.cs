// Stand-in for Unity's platform services (UnityEngine): Application, Screen, SystemInfo, QualitySettings.
using System;
using System.IO;

namespace UnityEngine
{
    public enum SystemLanguage
    {
        Chinese,
        English,
        French,
        Swedish
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>Host: set by Quit; the host ends its loop when it sees it.</summary>
        public static bool IsQuitting { get; private set; }

        /// <summary>Host-settable: the folder for save files.</summary>
        public static string persistentDataPath { get; set; } = Path.Combine(Environment.CurrentDirectory, "data");

        public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);

        /// <summary>From the LANG environment variable: fr, sv, zh, else English.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = (Environment.GetEnvironmentVariable("LANG") ?? "").ToLowerInvariant();
                if (lang.StartsWith("fr", StringComparison.Ordinal))
                {
                    return SystemLanguage.French;
                }
                if (lang.StartsWith("sv", StringComparison.Ordinal))
                {
                    return SystemLanguage.Swedish;
                }
                if (lang.StartsWith("zh", StringComparison.Ordinal))
                {
                    // The game (LoadHomeScene) compares with Chinese.
                    return SystemLanguage.Chinese;
                }
                return SystemLanguage.English;
            }
        }

        /// <summary>Host-settable. Reachable by default: the Firebase stand-in is local, so cloud saves go through.</summary>
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static int targetFrameRate { get; set; } = -1;

        public static void Quit()
        {
            if (IsQuitting)
            {
                return;
            }
            IsQuitting = true;
            World.SendToAll("OnApplicationQuit");
        }
    }

    /// <summary>Host-settable screen values.</summary>
    public static class Screen
    {
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static float dpi { get; set; } = 320f;
    }

    public static class SystemInfo
    {
        /// <summary>MHz; host-settable.</summary>
        public static int processorFrequency { get; set; } = 2400;
        public static int processorCount { get; set; } = Environment.ProcessorCount;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }
}
