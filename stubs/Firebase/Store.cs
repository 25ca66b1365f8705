// Stand-in for Firebase's own storage (the accounts, the signed-in user and the database tree
// that the real service keeps on its servers and in its local cache): one JSON file on disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Firebase
{
    /// <summary>
    /// The state behind FirebaseAuth and FirebaseDatabase, kept in "firebase-standin.json" in
    /// Application.persistentDataPath:
    ///   { "accounts": { uid: { "email", "anonymous", "salt", "hash" } },
    ///     "currentUser": uid or null,
    ///     "database": the tree of raw JSON }
    /// Read when first needed (and again when the data folder changes or the app is disposed),
    /// written after every change. Plain ContinueWith callbacks run on the thread pool, so every
    /// member must be used inside lock (Sync). With no data folder set, the state lives in memory.
    /// </summary>
    internal static class Store
    {
        public const string FileName = "firebase-standin.json";
        public static readonly object Sync = new object();

        static JObject state;
        static string loadedFrom;
        // One FirebaseUser object per account, so callers may compare users by reference.
        static readonly Dictionary<string, Auth.FirebaseUser> users = new Dictionary<string, Auth.FirebaseUser>();

        static JObject State
        {
            get
            {
                string path = FilePath();
                if (state == null || path != loadedFrom)
                {
                    Load(path);
                }
                return state;
            }
        }

        static JObject Accounts
        {
            get
            {
                if (!(State["accounts"] is JObject accounts))
                {
                    accounts = new JObject();
                    State["accounts"] = accounts;
                }
                return accounts;
            }
        }

        /// <summary>Forgets the loaded state so the next use reads the file again (app disposal).</summary>
        public static void Unload()
        {
            state = null;
            loadedFrom = null;
            users.Clear();
        }

        // ---- accounts ----

        public static Auth.FirebaseUser CurrentUser()
        {
            string uid = (string)State["currentUser"];
            return uid == null ? null : User(uid);
        }

        /// <summary>Makes uid the signed-in user; true when that changed who is signed in.</summary>
        public static bool SetCurrentUser(string uid)
        {
            if ((string)State["currentUser"] == uid)
            {
                return false;
            }
            State["currentUser"] = uid;
            Save();
            return true;
        }

        /// <summary>Adds an account (email null for an anonymous one) and returns its user id.</summary>
        public static string AddAccount(string email, string password)
        {
            string uid = NewUserId();
            var record = new JObject
            {
                ["email"] = email,
                ["anonymous"] = email == null
            };
            if (password != null)
            {
                byte[] salt = RandomNumberGenerator.GetBytes(16);
                record["salt"] = Convert.ToBase64String(salt);
                record["hash"] = Convert.ToBase64String(Hash(password, salt));
            }
            Accounts[uid] = record;
            Save();
            return uid;
        }

        /// <summary>The user id of the account with this email (case-insensitive), or null.</summary>
        public static string FindByEmail(string email)
        {
            foreach (var pair in Accounts)
            {
                string stored = (string)pair.Value["email"];
                if (stored != null && string.Equals(stored, email, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Key;
                }
            }
            return null;
        }

        public static bool CheckPassword(string uid, string password)
        {
            JToken record = Accounts[uid];
            string salt = (string)record?["salt"];
            string hash = (string)record?["hash"];
            if (salt == null || hash == null)
            {
                return false;
            }
            byte[] expected = Convert.FromBase64String(hash);
            byte[] actual = Hash(password, Convert.FromBase64String(salt));
            return CryptographicOperations.FixedTimeEquals(expected, actual);
        }

        static Auth.FirebaseUser User(string uid)
        {
            if (users.TryGetValue(uid, out Auth.FirebaseUser user))
            {
                return user;
            }
            if (!(Accounts[uid] is JObject record))
            {
                return null;
            }
            user = new Auth.FirebaseUser(uid, (bool?)record["anonymous"] ?? false, (string)record["email"]);
            users[uid] = user;
            return user;
        }

        static byte[] Hash(string password, byte[] salt)
        {
            return Rfc2898DeriveBytes.Pbkdf2(password, salt, 10000, HashAlgorithmName.SHA256, 32);
        }

        // 28 letters and digits, like the service's user ids.
        static string NewUserId()
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            string uid;
            do
            {
                char[] id = new char[28];
                for (int i = 0; i < id.Length; i++)
                {
                    id[i] = chars[RandomNumberGenerator.GetInt32(chars.Length)];
                }
                uid = new string(id);
            }
            while (Accounts[uid] != null);
            return uid;
        }

        // ---- database ----

        /// <summary>The raw JSON at the path, or null when nothing is stored there.</summary>
        public static string GetJson(string[] path)
        {
            JToken node = State["database"];
            foreach (string key in path)
            {
                node = (node as JObject)?[key];
            }
            if (node == null || node.Type == JTokenType.Null)
            {
                return null;
            }
            return node.ToString(Formatting.None);
        }

        /// <summary>Replaces the node at the path (null removes it, and parents left empty).</summary>
        public static void SetJson(string[] path, JToken value)
        {
            JToken root = Replace(State["database"], path, 0, value);
            if (root == null)
            {
                State.Remove("database");
            }
            else
            {
                State["database"] = root;
            }
            Save();
        }

        static JToken Replace(JToken node, string[] path, int index, JToken value)
        {
            if (index == path.Length)
            {
                return value;
            }
            if (!(node is JObject obj))
            {
                if (value == null)
                {
                    // Nothing stored below a leaf: removing there changes nothing.
                    return node;
                }
                obj = new JObject();
            }
            string key = path[index];
            JToken child = Replace(obj[key], path, index + 1, value);
            if (child == null)
            {
                obj.Remove(key);
            }
            else
            {
                obj[key] = child;
            }
            return obj.Count == 0 ? null : obj;
        }

        /// <summary>Parses JSON text as it is given (date-like strings stay strings).</summary>
        public static JToken Parse(string json)
        {
            using (var reader = new JsonTextReader(new StringReader(json)))
            {
                reader.DateParseHandling = DateParseHandling.None;
                JToken token = JToken.ReadFrom(reader);
                if (reader.Read())
                {
                    throw new JsonReaderException("Unexpected text after the JSON value.");
                }
                return token;
            }
        }

        // ---- the file ----

        static string FilePath()
        {
            string folder = UnityEngine.Application.persistentDataPath;
            return string.IsNullOrEmpty(folder) ? "" : Path.Combine(folder, FileName);
        }

        static void Load(string path)
        {
            users.Clear();
            loadedFrom = path;
            state = null;
            if (path != "" && File.Exists(path))
            {
                try
                {
                    state = Parse(File.ReadAllText(path)) as JObject;
                }
                catch (Exception e) when (e is JsonException || e is IOException)
                {
                    UnityEngine.Debug.LogWarning("Firebase stand-in: could not read " + path + ", starting empty: " + e.Message);
                }
            }
            state = state ?? new JObject();
        }

        static void Save()
        {
            if (loadedFrom == "")
            {
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(loadedFrom));
            // Written beside the file, then moved over it, so a crash never leaves half a file.
            string temp = loadedFrom + ".tmp";
            File.WriteAllText(temp, state.ToString(Formatting.Indented));
            File.Move(temp, loadedFrom, true);
        }
    }
}
