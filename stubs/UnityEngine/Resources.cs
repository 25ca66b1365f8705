// Stand-in for Unity's Resources folder (UnityEngine.Resources): assets the host registers under paths.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Paths are like Unity's (no extension, '/' separated, case-insensitive). Loading as a component
    /// type gives that component of a registered prefab.
    /// </summary>
    public static class Resources
    {
        private static readonly List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>>();

        /// <summary>Host: makes asset loadable under path (e.g. "Arrows/test0").</summary>
        public static void Register(string path, Object asset)
        {
            assets.Add(new KeyValuePair<string, Object>(Normalize(path), asset));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            string key = Normalize(path);
            foreach (KeyValuePair<string, Object> entry in assets)
            {
                if (string.Equals(entry.Key, key, StringComparison.OrdinalIgnoreCase))
                {
                    Object found = As(entry.Value, systemTypeInstance);
                    if (found)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>Everything registered in the folder (and its subfolders) that is or holds a T.</summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            return LoadAll(path, typeof(T)).Cast<T>().ToArray();
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string folder = Normalize(path);
            var result = new List<Object>();
            foreach (KeyValuePair<string, Object> entry in assets)
            {
                bool inside = folder.Length == 0
                    || string.Equals(entry.Key, folder, StringComparison.OrdinalIgnoreCase)
                    || entry.Key.StartsWith(folder + "/", StringComparison.OrdinalIgnoreCase);
                if (!inside)
                {
                    continue;
                }
                Object found = As(entry.Value, systemTypeInstance);
                if (found)
                {
                    result.Add(found);
                }
            }
            // Typed result array so callers may cast it (e.g. `as ArrowComponent[]`).
            Array typed = Array.CreateInstance(systemTypeInstance, result.Count);
            for (int i = 0; i < result.Count; i++)
            {
                typed.SetValue(result[i], i);
            }
            return (Object[])typed;
        }

        private static Object As(Object asset, Type type)
        {
            if (!asset)
            {
                return null;
            }
            if (type.IsInstanceOfType(asset))
            {
                return asset;
            }
            if (typeof(Component).IsAssignableFrom(type) || type.IsInterface)
            {
                GameObject go = asset as GameObject ?? (asset as Component)?.gameObject;
                return go != null ? go.GetComponent(type) : null;
            }
            if (type == typeof(GameObject) && asset is Component c)
            {
                return c.gameObject;
            }
            return null;
        }

        private static string Normalize(string path)
        {
            return (path ?? "").Replace('\\', '/').Trim('/');
        }
    }
}
