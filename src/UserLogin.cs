/*
 * Keeps one instance that starts Firebase, signs the player in anonymously when no user exists,
 * and raises OnUserSignedIn with the user's stored JSON or null so listeners can load data. Start
 * checks dependencies; InitializeFirebase then subscribes to auth state changes and runs the
 * handler once. A current user differing from the cached one triggers a database read with a
 * three-second fallback, and no current user starts SignIn. SaveData writes JSON back under users
 * and the user id, gated by logedIn and network reachability.
 */
using UnityEngine;
using Firebase;
using Firebase.Auth;
using System;
using System.Collections;
using Firebase.Database;
using Firebase.Extensions;
using Newtonsoft.Json;

public class UserLogin : MonoBehaviour
{
    static UserLogin _instance;
    public static UserLogin Instance { get { return _instance; } }
    DatabaseReference dbReference;
    FirebaseDatabase database;
    /// <summary>
    /// logedIn gates SaveData; dispatched makes each database load raise the event at most once.
    /// </summary>
    bool logedIn;
    bool dispatched;

    /// <summary>
    /// gameData is the raw JSON of the user's database node, or null after a new anonymous sign-in
    /// or a timed-out read.
    /// </summary>
    public delegate void UserSignedIn(string gameData, bool newUser);

    public static event UserSignedIn OnUserSignedIn;

    private void Awake()
    {
        // The early return stops a duplicate from replacing the stored instance.
        if (_instance != null && _instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        _instance = this;
    }
    void Start()
    {
        InitializeFirebaseAndStart();

    }
    private void InitializeFirebaseAndStart()
    {
        // The continuation runs on the main thread so Unity calls are allowed; if dependencies are
        // unavailable nothing further starts and no sign-in event is raised.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWithOnMainThread(task =>
        {
            var dependencyStatus = task.Result;
            if (dependencyStatus == DependencyStatus.Available)
            {
                InitializeFirebase();

                Debug.Log("<color=green>Firebase ready to use</color>");
            }
            else
            {
                UnityEngine.Debug.LogError(System.String.Format(
                  "Could not resolve all Firebase dependencies: {0}", dependencyStatus));
                // Firebase Unity SDK is not safe to use here.
            }
        });
    }
    void InitializeFirebase()
    {
        app = FirebaseApp.DefaultInstance;
       
        // Get the root reference location of the database.
        dbReference = FirebaseDatabase.DefaultInstance.RootReference;
        database = FirebaseDatabase.DefaultInstance;
        auth = FirebaseAuth.DefaultInstance;
        auth.StateChanged += AuthStateChanged;
        // Called once by hand to handle the auth state already present at startup.
        AuthStateChanged(_instance, null);
    }

    void AuthStateChanged(object sender, System.EventArgs e)
    {
        if (auth.CurrentUser != null)
        {
            // True only when the current user differs from the cached one, e.g. cached null and
            // current user present loads data; the same user again loads nothing.
            bool signedIn = user != auth.CurrentUser && auth.CurrentUser != null;
            if (!signedIn && user != null)
            {
                Debug.LogFormat("<color=green> SinedOutUser {0} </color>", user.UserId);

            }
            user = auth.CurrentUser;
            if (signedIn)
            {
                // A user restored by auth is passed as not new.
                StartCoroutine (LoadDataFromFireBase(user, false));
            }

        }
        else
        {
            // userSigning keeps a second SignIn from starting while one is pending; SignIn clears
            // it two seconds after it starts, whatever the outcome.
            if (!userSigning)
            {
                userSigning = true;
                StartCoroutine (SignIn());
            }
        }
    }
    IEnumerator SignIn()
    {


        // On cancel or fault only an error is logged and no event is raised.
        auth.SignInAnonymouslyAsync().ContinueWithOnMainThread(task =>
        {

            if (task.IsCanceled)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync was canceled.");
                return;
            }
            if (task.IsFaulted)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync encountered an error: " + task.Exception);
                return;
            }
            Firebase.Auth.FirebaseUser newUser = task.Result;
            Debug.LogFormat("User signed in successfully: {0} ({1})",
                newUser.DisplayName, newUser.UserId);
            user = task.Result;
           
            // Listeners get no server data and newUser true, so DataHandler loads the local file
            // or defaults and then uploads.
            DsipatchOnUserSignedIn(null, true);

            logedIn = true;
        });

        yield return new WaitForSeconds(2);
        userSigning = false;
    }
    FirebaseAuth auth;
    FirebaseUser user;
    FirebaseApp app;

    bool userSigning;

    IEnumerator LoadDataFromFireBase(FirebaseUser user, bool  newUser)
    {
        
        // logedIn is set before the reply arrives, so SaveData may upload during the load.
        logedIn = true;
        // Reset so this load can dispatch once, either from the reply or from the fallback.
        dispatched = false;
        string key = user.UserId;
        DatabaseReference userReference = FirebaseDatabase.DefaultInstance
.GetReference("users").Child(key);
        // A faulted read only logs, leaving the fallback below to dispatch null.
        userReference.GetValueAsync().ContinueWithOnMainThread(task =>
        {
            if( task.IsFaulted)
            { Debug.Log("Error");
            }
            else if (task.IsCompleted && !dispatched)
            {
                DataSnapshot snapshot = task.Result;
              
                _userData = snapshot.GetRawJsonValue();
                DsipatchOnUserSignedIn(_userData,newUser);
                dispatched = true;
            }
        });
        // Fallback: if no reply has dispatched within three seconds, listeners get null data and
        // use the local file; a later reply is then dropped.
        yield return new WaitForSeconds(3);
        if(!dispatched)
        {
            dispatched = true;
            DsipatchOnUserSignedIn(null, newUser);
        }
    }

    /// <summary>
    /// Holds the raw JSON from the last completed read.
    /// </summary>
    public string _userData { get; private set; }
    public void SaveData(string gameData)
    {
        // When signed out or offline nothing is sent and no error is reported; the data then stays
        // only where the caller put it.
        if (logedIn && Application.internetReachability != NetworkReachability.NotReachable)
        {
            DatabaseReference reference =
            FirebaseDatabase.DefaultInstance
               .GetReference("users").Child(user.UserId);

            // Replaces the whole node for this user with gameData.
            reference.SetRawJsonValueAsync(gameData).ContinueWithOnMainThread(task =>
            {
                if (task.IsFaulted)
                {
                    Debug.Log("Error");
                    return;
                }
                if (task.IsCompleted)
                {
                    Debug.Log("<color=green> DataSaved </color>");
                }
            });
        }
    }

    /// <summary>
    /// Raises the event only when it has subscribers.
    /// </summary>
    void DsipatchOnUserSignedIn(string gameData ,bool newUser)
    {
        if (OnUserSignedIn != null)
        {
            OnUserSignedIn(gameData, newUser);
        }
    }

    /// <summary>
    /// Unsubscribing keeps auth from calling back into a destroyed object.
    /// </summary>
    private void OnDestroy()
    {
        if (auth != null)
            auth.StateChanged -= AuthStateChanged;
        auth = null;
    }

}
