// Stand-in for the game's ad service (AdManager): banner requests and rewarded videos are logged; no ads exist.
using System;
using UnityEngine;

/// <summary>
/// Logs what the game asks of the ad service. A rewarded video "plays" at once and is
/// reported watched on the next frame.
/// </summary>
public class AdManager
{
    private static AdManager instance;

    public static AdManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new AdManager();
            }
            return instance;
        }
    }

    public void RequestBanner(bool show)
    {
        Debug.Log("AdManager: banner " + (show ? "shown" : "hidden"));
    }

    /// <summary>Plays a rewarded video; onWatched is called on the next frame (watched to the end).</summary>
    public void ShowRewardedVideo(Action onWatched)
    {
        Debug.Log("AdManager: rewarded video shown");
        EngineLoop.Post(() =>
        {
            Debug.Log("AdManager: rewarded video watched");
            onWatched();
        });
    }
}
