// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): scenes are builders the host registers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        /// <summary>
        /// Only Single exists in this stub; Unity's LoadSceneMode also has Additive, so the
        /// LoadScene overload that takes a mode has nothing else to choose.
        /// </summary>
        Single
    }

    /// <summary>A loaded scene: a value, as in Unity.</summary>
    public readonly struct Scene
    {
        internal Scene(int buildIndex, string name)
        {
            this.buildIndex = buildIndex;
            this.name = name;
        }

        public string name { get; }

        public int buildIndex { get; }

        public override string ToString()
        {
            return name + " (" + buildIndex + ")";
        }
    }

    public static class SceneManager
    {
        private sealed class Entry
        {
            internal int buildIndex;
            internal string name;
            internal Action build;
        }

        private static readonly List<Entry> scenes = new List<Entry>();
        private static Scene active = new Scene(-1, "");
        private static Entry pending;

        /// <summary>Host: registers a scene; build creates its objects (no messages until it returns).</summary>
        public static void AddScene(int buildIndex, string name, Action build)
        {
            scenes.RemoveAll(e => e.buildIndex == buildIndex);
            scenes.Add(new Entry { buildIndex = buildIndex, name = name, build = build });
        }

        public static Scene GetActiveScene()
        {
            return active;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Request(scenes.FirstOrDefault(e => e.buildIndex == sceneBuildIndex), "build index " + sceneBuildIndex);
        }

        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode)
        {
            LoadScene(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            // This stub matches only the exact, case-sensitive registered name, whereas Unity's
            // LoadScene(string) also accepts the scene's path.
            Request(scenes.FirstOrDefault(e => e.name == sceneName), "'" + sceneName + "'");
        }

        private static void Request(Entry entry, string what)
        {
            if (entry == null)
            {
                Debug.LogError("Scene " + what + " couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            pending = entry;
        }

        /// <summary>End of frame: unload all but DontDestroyOnLoad, build, then Awake/OnEnable.</summary>
        internal static void ProcessPendingLoad()
        {
            if (pending == null)
            {
                return;
            }
            Entry entry = pending;
            pending = null;
            World.UnloadScene();
            active = new Scene(entry.buildIndex, entry.name);
            World.BeginDefer();
            try
            {
                entry.build?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                World.EndDefer();
            }
        }
    }
}
