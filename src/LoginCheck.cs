/*
 * Signs players in to Firebase Auth by email, by registering, or anonymously, and keeps player
 * profiles in the Realtime Database under users/<id>. Awake points the database at its URL, takes
 * the root reference and subscribes to auth state changes. When that handler sees no signed-in
 * user, it signs in anonymously and loads the profile. LoadDataA reads the profile JSON and
 * broadcasts it through the static OnDownlaodData event. New profiles come from ConfigurePlayerVO,
 * which seeds them from the ArcheryData catalog. All results arrive in ContinueWith callbacks,
 * which may run off Unity's main thread, and that includes the event.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Firebase;
using Firebase.Auth;
using UnityEngine.UI;
using Firebase.Unity.Editor;
using Firebase.Database;
using Newtonsoft.Json;
using ArcheryAppData;

public class LoginCheck : MonoBehaviour
{
    public delegate void DownloadDat(string data);
    /// <summary>
    /// Carries the raw JSON of users/&lt;UserId&gt;, and is raised only from LoadDataA's completed
    /// read.
    /// </summary>
    public static event DownloadDat OnDownlaodData;
    DatabaseReference dataBase;

    public InputField email;
    public InputField password;
    Firebase.Auth.FirebaseUser newUser;
    string UserId;
    /// <summary>
    /// The setter only stores the value. LoadDataA writes _userData directly, so downloads never
    /// pass through SetUserData.
    /// </summary>
    public string UserData
    {
        get
        {
            return _userData;
        }
        set
        {
            SetUserData(value);
        }
    }

    void SetUserData(string value)
    {
        _userData = value;
    }

    string _userData;
    DatabaseReference reference;
    FirebaseAuth auth;
    FirebaseUser user;


    void Awake()
    {
        // Set before RootReference is read, so that reference targets this database when running
        // in the editor.
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance,
             "https://your-project-id.firebaseio.example/");

        reference = FirebaseDatabase.DefaultInstance.RootReference;

        InitializeFirebase();
    }
    IEnumerator Start()
    {
        yield return new WaitForSeconds(0);
    }


    /// <summary>
    /// On success it records UserId from the signed-in user and loads that profile. Cancellation or
    /// failure is only logged, and UserId stays unchanged.
    /// </summary>
    public void LoaginWithEamil()
    {
        FirebaseAuth.DefaultInstance.SignInWithEmailAndPasswordAsync(email.text, password.text).ContinueWith((task =>
        {
            if (task.IsCanceled)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync was canceled.");
                return;
            }
            if (task.IsFaulted)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync encountered an error: " +
                  task.Exception);
                return;
            }
            if (task.IsCompleted)
            {
                newUser = task.Result;
                UserId = newUser.UserId;
                LoadDataA();
            }
            return;
        }
           ));
    }
    /// <summary>
    /// Creates the account and writes a fresh default profile for it. It does not set UserId or
    /// load data, so UpdatePlayerData(string) does nothing until a later sign-in sets UserId.
    /// </summary>
    public void RegisterWithEmail()
    {
        FirebaseAuth.DefaultInstance.CreateUserWithEmailAndPasswordAsync(email.text, password.text).ContinueWith((task =>
        {
            if (task.IsCanceled)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync was canceled.");
                return;
            }
            if (task.IsFaulted)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync encountered an error: " +
                  task.Exception);
                return;
            }


            FirebaseUser user = task.Result;
            Debug.LogFormat("Firebase user created successfully: {0} ({1})", user.DisplayName, user.UserId);
            // A new email account gets the game's default profile.
            writeNewUser(user.UserId);

            return;
        }
      ));
    }
    /// <summary>
    /// Reads users/&lt;UserId&gt; once. UserId is set only by email sign-in or by the automatic
    /// anonymous sign-in in AuthStateChanged.
    /// </summary>
    public void LoadDataA()
    {

        //Check if there is a user
        if (UserId != null)
        {
            FirebaseDatabase.DefaultInstance
           .GetReference("users").Child(UserId).GetValueAsync().ContinueWith(task =>
        {

            // A faulted read only logs, so listeners of OnDownlaodData are not told.
            if (task.IsFaulted)
            {
                Debug.Log("Error");
            }
            else if (task.IsCompleted)
            {
                Debug.Log("Here"+UserId);
                DataSnapshot data = task.Result;
               
                _userData = data.GetRawJsonValue();
              
                Debug.LogFormat("<color=red>{0} || {1}</color>", UserId, _userData);
               
                DispatchOnDownloadData(_userData);
              

            }
        });
        }

        //If there is no user
        else
        {
            Debug.LogWarning("No user ID");
        }
    }




    /// <summary>
    /// Signs in anonymously and writes a new default profile with the given nickname under the new
    /// uid, replacing anything stored there. Unlike the automatic path in AuthStateChanged, it
    /// neither sets UserId nor loads the profile.
    /// </summary>
    public void SignInAnonymousUser(string archerName)
    {
        FirebaseAuth.DefaultInstance.SignInAnonymouslyAsync().ContinueWith((task =>
        {
            if (task.IsCanceled)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync was canceled.");
                return;
            }
            if (task.IsFaulted)
            {
                Debug.LogError("CreateUserWithEmailAndPasswordAsync encountered an error: " +
                  task.Exception);
                return;
            }

            if (task.IsCompleted)
            {


                var user = task.Result;
                // ConfigurePlayerVO returns JSON, so the profile is parsed back into an object
                // before the nickname is set.
                PlayerVO playerVO = JsonConvert.DeserializeObject<PlayerVO>(ConfigurePlayerVO());
                playerVO.NikName = archerName;
                string json = JsonConvert.SerializeObject(playerVO);
                Debug.Log(json + "JSONString");

                // Runs asynchronously, so the success log below prints before this write has
                // finished.
                reference.Child("users").Child(user.UserId).SetRawJsonValueAsync(json).ContinueWith(t =>
                {
                    if (t.IsCanceled)
                    {
                        Debug.LogError("Task Canceled");
                        return;
                    }

                    if (t.IsFaulted)
                    {
                        Debug.LogError("Task Faulted " + t.Exception);
                        return;
                    }
                    Debug.Log("New User CreatedEnd");
                });

                Debug.LogFormat("Firebase user created successfully: {0} ({1}) {2}", user.DisplayName, user.UserId, json);
            }

            return;
        }
          ));
    }



    void InitializeFirebase()
    {
        // Kept in a field so OnDestroy removes the handler from the same auth instance.
        auth = FirebaseAuth.DefaultInstance;
        //Set the user when the state changes
        FirebaseAuth.DefaultInstance.StateChanged += AuthStateChanged;
    }
    void OnDestroy()
    {
        auth.StateChanged -= AuthStateChanged;
    }

    // Track state changes of the auth object.
    void AuthStateChanged(object sender, System.EventArgs eventArgs)
    {
        Debug.Log("<color=cyan>.....</color>");
        // If the current user differs from the cached one, it updates the cache and logs the
        // sign-in or sign-out. If both are null, it starts an anonymous sign-in instead. For
        // example, on the first call with nobody signed in, it signs in anonymously. The state
        // change that follows then finds a non-null user and takes the first branch.
        if (auth.CurrentUser != user)
        {
            // True only when the new current user is non-null, so a change to null logs a sign-out
            // of the previously cached user.
            bool signedIn = user != auth.CurrentUser && auth.CurrentUser != null;
            if (!signedIn && user != null)
            {
                Debug.Log("Signed out " + user.UserId);
            }
            user = auth.CurrentUser;
            if (signedIn)
            {
                Debug.Log("Signed in " + user.UserId);
            }
        }

        #region Anonymous
        else if (auth.CurrentUser == null)
        {
            auth.SignInAnonymouslyAsync().ContinueWith((task =>
             {
                 if (task.IsCanceled)
                 {
                     Debug.LogError("CreateUserWithEmailAndPasswordAsync was canceled.");
                     return;
                 }
                 if (task.IsFaulted)
                 {
                     Debug.LogError("CreateUserWithEmailAndPasswordAsync encountered an error: " +
                       task.Exception);
                     return;
                 }

                 if (task.IsCompleted)
                 {

                     UserId = task.Result.UserId;
                     LoadDataA();
                 }

             }));
        }
        #endregion

        Debug.Log("<color=cyan>.....</color>");
    }

    /// <summary>
    /// Reads the email from auth.CurrentUser, so this expects the newly registered account to
    /// already be the current user.
    /// </summary>
    void writeNewUser(string userId)
    {
        // The game's default profile under the new account's email.
        PlayerVO playerVO = JsonConvert.DeserializeObject<PlayerVO>(ConfigurePlayerVO());
        playerVO.eMailId = auth.CurrentUser.Email;
        string json = JsonConvert.SerializeObject(playerVO);

        reference.Child("users").Child(userId).SetRawJsonValueAsync(json);
    }



    /// <summary>
    /// Writes a ready-made profile as-is, replacing the whole node.
    /// </summary>
    void writeNewUser(string userId, PlayerVO playerVO)
    {
        Debug.Log(userId + "IIDO");

        string json = JsonConvert.SerializeObject(playerVO);
        reference.Child("users").Child(userId).SetRawJsonValueAsync(json);
    }

    /// <summary>
    /// Replaces the entire users/&lt;userId&gt; node with the serialized profile and does not merge
    /// fields.
    /// </summary>
    public void UpdatePlayerData(string userId, PlayerVO playerVO)
    {
        string json = JsonConvert.SerializeObject(playerVO);
        reference.Child("users").Child(userId).SetRawJsonValueAsync(json);
    }
    /// <summary>
    /// Expects already-serialized profile JSON. It writes nothing while UserId is null or empty.
    /// </summary>
    public void UpdatePlayerData(string playerVO)
    {
        if (!string.IsNullOrEmpty(UserId))
        {
            Debug.LogFormat("<color=red>userId: {0}</color>", UserId);
            reference.Child("users").Child(UserId).SetRawJsonValueAsync(playerVO);

        }
    }

    void DispatchOnDownloadData(string userData)
    {
        Debug.LogFormat("<color=white>{0}.... </color>", "Dspatched");
        OnDownlaodData?.Invoke(userData);
    }




    /// <summary>
    /// Builds the default profile. The arrow and bow lists get one entry per catalog item. Only
    /// Bow0 is unlocked, and test0 starts with 20 arrows. Both First calls throw if the catalog
    /// lacks those names. One Level and one score entry are added per Sessions member, and only
    /// Practice goes into SessionLock.
    /// </summary>
    string ConfigurePlayerVO()
    {
        PlayerVO playerVO = new PlayerVO();
        // The owned lists name every arrow and bow the game has: none bought, every bow locked.
        playerVO.PlayersArrowCount.AddRange(ArcheryData.Instance.Arrows.Select(Item => new AssetCountInfo { AssetName = Item.Name }));
        playerVO.PlayersBowCount.AddRange(ArcheryData.Instance.Bows.Select(Item => new AssetCountInfo { AssetName = Item.Name, Locked = true }));
        playerVO.ConfiguredBow = "Bow0";
        playerVO.ConfiguredArrow.Add("test0");

        playerVO.PlayersBowCount.First(Item => Item.AssetName == playerVO.ConfiguredBow).Locked = false;
        playerVO.PlayersArrowCount.First(Item => Item.AssetName == playerVO.ConfiguredArrow[0]).PurchasedCount = 20;

        // Indexes are cast to Sessions from 0 to count−1, so entries match the enum's members only
        // when those are numbered consecutively from zero. For example, three members give indexes
        // 0, 1 and 2.
        int sessionCount = System.Enum.GetNames(typeof(Sessions)).Length;
        for (int i = 0; i < sessionCount; i++)
        {
            Level l = new Level();
            l.LevelNo = null;
            l.Session = (Sessions)i;
            playerVO.FinishedLevels.Sessionwise.Add(l);

            SessionWiseLevelScore score = new SessionWiseLevelScore();
            score.session = (Sessions)i;
            playerVO.ScoreInfo.Add(score);

        }
        playerVO.SessionLock.Add(Sessions.Practice);
        playerVO.PlayingLevel.LevelNo = 0;
        return JsonConvert.SerializeObject(playerVO);
    }
    /// <summary>
    /// Builds the same session and level defaults as ConfigurePlayerVO without filling the arrow
    /// and bow lists, and returns the object rather than JSON.
    /// </summary>
    PlayerVO ConfigurePlayerVOOBJ()
    {
        PlayerVO playerVO = new PlayerVO();
        playerVO.ConfiguredBow = "Bow0";
        playerVO.ConfiguredArrow.Add("test0");

        int sessionCount = System.Enum.GetNames(typeof(Sessions)).Length;
        for (int i = 0; i < sessionCount; i++)
        {
            Level l = new Level();
            l.LevelNo = null;
            l.Session = (Sessions)i;
            playerVO.FinishedLevels.Sessionwise.Add(l);

            SessionWiseLevelScore score = new SessionWiseLevelScore();
            score.session = (Sessions)i;
            playerVO.ScoreInfo.Add(score);

        }
        playerVO.SessionLock.Add(Sessions.Practice);
        playerVO.PlayingLevel.LevelNo = 0;
        JsonConvert.SerializeObject(playerVO);
        return playerVO;
    }




}
