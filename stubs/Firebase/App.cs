// Stand-in for the Firebase App SDK (namespace Firebase): the default app, the dependency check,
// disposal, and the exception that faulted Firebase tasks carry. Local only; no network.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available
    }

    /// <summary>The error a faulted Firebase task holds (inside its AggregateException).</summary>
    public class FirebaseException : Exception
    {
        public FirebaseException(string message) : base(message)
        {
        }
    }

    public sealed class FirebaseApp : IDisposable
    {
        static FirebaseApp defaultInstance;

        public static FirebaseApp DefaultInstance
        {
            get
            {
                lock (Store.Sync)
                {
                    return defaultInstance ?? (defaultInstance = new FirebaseApp());
                }
            }
        }

        /// <summary>Set by FirebaseEditorExtensions.SetEditorDatabaseUrl; kept, never contacted.</summary>
        internal string DatabaseUrl { get; set; }

        /// <summary>Everything the stand-in needs is here, so the check always reports Available.</summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            return Task.FromResult(DependencyStatus.Available);
        }

        /// <summary>
        /// Shuts the default app down with its auth and database objects: the next use makes new
        /// ones, which read the saved file again (as the next start of the game would).
        /// </summary>
        public void Dispose()
        {
            lock (Store.Sync)
            {
                if (defaultInstance != this)
                {
                    return;
                }
                defaultInstance = null;
                Auth.FirebaseAuth.Reset();
                Database.FirebaseDatabase.Reset();
                Store.Unload();
            }
        }
    }
}
