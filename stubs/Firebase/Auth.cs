// Stand-in for Firebase Authentication (Firebase.Auth): anonymous and email/password accounts
// kept in the stand-in's local file (see Store.cs), with the signed-in user restored on the next
// start. Tasks come back finished; a refused request gives a faulted task holding a
// FirebaseException, as the real service does.
using System;
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase.Auth
{
    public sealed class FirebaseUser
    {
        internal FirebaseUser(string userId, bool isAnonymous, string email)
        {
            UserId = userId;
            IsAnonymous = isAnonymous;
            Email = email ?? "";
        }

        public string UserId { get; }

        /// <summary>The account's email; "" for an anonymous one, as in the real one.</summary>
        public string Email { get; }

        /// <summary>No account here has a display name; like the real one, that reads as "".</summary>
        public string DisplayName
        {
            get { return ""; }
        }

        internal bool IsAnonymous { get; }
    }

    public sealed class FirebaseAuth
    {
        static FirebaseAuth defaultInstance;

        FirebaseAuth()
        {
        }

        public static FirebaseAuth DefaultInstance
        {
            get
            {
                lock (Store.Sync)
                {
                    return defaultInstance ?? (defaultInstance = new FirebaseAuth());
                }
            }
        }

        /// <summary>
        /// Raised when the signed-in user changes, on the thread that changed it and before the
        /// sign-in task is handed back (so before any of its continuations).
        /// </summary>
        public event EventHandler StateChanged;

        /// <summary>The signed-in user (restored from the file), or null. The same object each time.</summary>
        public FirebaseUser CurrentUser
        {
            get
            {
                lock (Store.Sync)
                {
                    return Store.CurrentUser();
                }
            }
        }

        /// <summary>
        /// Signs in a new anonymous account; when an anonymous user is already signed in, returns
        /// that user and changes nothing.
        /// </summary>
        public Task<FirebaseUser> SignInAnonymouslyAsync()
        {
            FirebaseUser user;
            lock (Store.Sync)
            {
                FirebaseUser current = Store.CurrentUser();
                if (current != null && current.IsAnonymous)
                {
                    return Task.FromResult(current);
                }
                string uid = Store.AddAccount(null, null);
                Store.SetCurrentUser(uid);
                user = Store.CurrentUser();
            }
            RaiseStateChanged();
            return Task.FromResult(user);
        }

        /// <summary>Makes a new email/password account and signs it in; an email in use faults.</summary>
        public Task<FirebaseUser> CreateUserWithEmailAndPasswordAsync(string email, string password)
        {
            string problem = CheckInput(ref email, password);
            if (problem == null && password.Length < 6)
            {
                problem = "The given password is invalid: it must be at least 6 characters.";
            }
            if (problem != null)
            {
                return Refuse(problem);
            }
            FirebaseUser user;
            lock (Store.Sync)
            {
                if (Store.FindByEmail(email) != null)
                {
                    return Refuse("The email address is already in use by another account.");
                }
                string uid = Store.AddAccount(email, password);
                Store.SetCurrentUser(uid);
                user = Store.CurrentUser();
            }
            RaiseStateChanged();
            return Task.FromResult(user);
        }

        /// <summary>Signs in an email/password account; an unknown email or wrong password faults.</summary>
        public Task<FirebaseUser> SignInWithEmailAndPasswordAsync(string email, string password)
        {
            string problem = CheckInput(ref email, password);
            if (problem != null)
            {
                return Refuse(problem);
            }
            FirebaseUser user;
            bool changed;
            lock (Store.Sync)
            {
                string uid = Store.FindByEmail(email);
                if (uid == null)
                {
                    return Refuse("There is no user record corresponding to this identifier.");
                }
                if (!Store.CheckPassword(uid, password))
                {
                    return Refuse("The password is invalid.");
                }
                changed = Store.SetCurrentUser(uid);
                user = Store.CurrentUser();
            }
            if (changed)
            {
                RaiseStateChanged();
            }
            return Task.FromResult(user);
        }

        /// <summary>Dropped with the app (FirebaseApp.Dispose): the next DefaultInstance is new.</summary>
        internal static void Reset()
        {
            defaultInstance = null;
        }

        // Null when the email and password may be used; trims the email.
        static string CheckInput(ref string email, string password)
        {
            email = email?.Trim();
            if (string.IsNullOrEmpty(email))
            {
                return "An email address must be provided.";
            }
            if (string.IsNullOrEmpty(password))
            {
                return "A password must be provided.";
            }
            int at = email.IndexOf('@');
            if (at <= 0 || at == email.Length - 1 || email.IndexOf('@', at + 1) >= 0 || email.Contains(' '))
            {
                return "The email address is badly formatted.";
            }
            return null;
        }

        static Task<FirebaseUser> Refuse(string message)
        {
            return Task.FromException<FirebaseUser>(new FirebaseException(message));
        }

        // Each handler is called in turn; one that throws is logged and does not stop the others.
        void RaiseStateChanged()
        {
            EventHandler handlers = StateChanged;
            if (handlers == null)
            {
                return;
            }
            foreach (EventHandler handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(this, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }
        }
    }
}
