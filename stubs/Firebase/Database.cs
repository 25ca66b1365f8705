// Stand-in for the Firebase Realtime Database (Firebase.Database): a tree of raw JSON under
// slash-separated paths, kept in the stand-in's local file (see Store.cs). Reads and writes
// finish at once; the tree is shared by every reference.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase.Database
{
    public sealed class FirebaseDatabase
    {
        static FirebaseDatabase defaultInstance;

        FirebaseDatabase()
        {
        }

        public static FirebaseDatabase DefaultInstance
        {
            get
            {
                lock (Store.Sync)
                {
                    return defaultInstance ?? (defaultInstance = new FirebaseDatabase());
                }
            }
        }

        public DatabaseReference RootReference
        {
            get { return new DatabaseReference(new string[0]); }
        }

        public DatabaseReference GetReference(string path)
        {
            return RootReference.Child(path);
        }

        /// <summary>Dropped with the app (FirebaseApp.Dispose): the next DefaultInstance is new.</summary>
        internal static void Reset()
        {
            defaultInstance = null;
        }
    }

    /// <summary>A location in the tree: the keys from the root down.</summary>
    public sealed class DatabaseReference
    {
        readonly string[] path;

        internal DatabaseReference(string[] path)
        {
            this.path = path;
        }

        /// <summary>The location below this one; the path may hold several keys ("a/b").</summary>
        public DatabaseReference Child(string pathString)
        {
            if (pathString == null)
            {
                throw new ArgumentNullException(nameof(pathString));
            }
            var keys = new List<string>(path);
            keys.AddRange(pathString.Split('/', StringSplitOptions.RemoveEmptyEntries));
            return new DatabaseReference(keys.ToArray());
        }

        /// <summary>
        /// Replaces everything at this location with the JSON (null or "null" removes it); text
        /// that is not JSON faults the task.
        /// </summary>
        public Task SetRawJsonValueAsync(string jsonValue)
        {
            JToken value = null;
            if (jsonValue != null)
            {
                try
                {
                    value = Store.Parse(jsonValue);
                }
                catch (JsonException e)
                {
                    return Task.FromException(new FirebaseException("Invalid JSON: " + e.Message));
                }
                if (value.Type == JTokenType.Null)
                {
                    value = null;
                }
            }
            lock (Store.Sync)
            {
                Store.SetJson(path, value);
            }
            return Task.CompletedTask;
        }

        /// <summary>The data at this location and below it, as it is now.</summary>
        public Task<DataSnapshot> GetValueAsync()
        {
            string json;
            lock (Store.Sync)
            {
                json = Store.GetJson(path);
            }
            return Task.FromResult(new DataSnapshot(json));
        }
    }

    public sealed class DataSnapshot
    {
        readonly string json;

        internal DataSnapshot(string json)
        {
            this.json = json;
        }

        /// <summary>The JSON of the data read, or null when there was none.</summary>
        public string GetRawJsonValue()
        {
            return json;
        }
    }
}
