// Stand-in for the game's ad service (AdManager): banner requests and rewarded videos are recorded and logged; no ads exist.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Records what the game asks of the ad service. A rewarded video "plays" at once and is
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

    /// <summary>Every banner request, in order.</summary>
    public List<bool> BannerRequests { get; } = new List<bool>();

    /// <summary>How many rewarded videos were asked for.</summary>
    public int RewardedVideosShown { get; private set; }

    public void RequestBanner(bool show)
    {
        BannerRequests.Add(show);
        Debug.Log("AdManager: banner " + (show ? "shown" : "hidden"));
    }

    /// <summary>Plays a rewarded video; onFinished(true) is called on the next frame (watched to the end).</summary>
    public void ShowRewardedVideo(Action<bool> onFinished)
    {
        RewardedVideosShown++;
        Debug.Log("AdManager: rewarded video shown");
        EngineLoop.Post(() =>
        {
            Debug.Log("AdManager: rewarded video watched");
            onFinished?.Invoke(true);
        });
    }
}
