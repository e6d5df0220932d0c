/*
 * Wraps the Unity Ads service: it initialises the SDK, shows plain ads on request, and shows
 * rewarded videos whose completion refreshes the stats UI. A single instance is kept across scene
 * loads. When an ad is not ready and the SDK is still uninitialised, the ad calls start
 * initialisation again.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAd : MonoBehaviour
{
    public static UnityAd instance;

    public string gameIdAndroid;
    public string gameIdIOS;
    private string gameId = string.Empty;

    /// <summary>
    /// Keeps the first instance as the shared one and destroys the objects of later duplicates. The
    /// game id used for initialisation is taken from gameIdAndroid.
    /// </summary>
    public void Awake()
    {
        if (instance == null)
        {
			instance = this;
		}
		else if (instance != this)
		{
			Destroy(gameObject);
		}

        DontDestroyOnLoad(gameObject);

        gameId = gameIdAndroid;
        if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(gameId);
        }
    }

    public void ShowAd()
    {
        Debug.Log("ShowAd: " + Advertisement.IsReady());
        if (Advertisement.IsReady())
        {
            // GameController.SHOWADCOUNT gates display, so the ad shows only when that value is
            // zero or more.
            if (GameController.SHOWADCOUNT >= 0)
            {
                Advertisement.Show();
            }
        }
        else if (!Advertisement.isInitialized)
        {
            Advertisement.Initialize(gameId);
        }
    }

    /// <summary>
    /// Reports whether the "rewardedVideo" placement can play now. When it cannot and the SDK is
    /// uninitialised, initialisation starts so that a later check may succeed.
    /// </summary>
    public bool IsRewardedAdAvailable()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            return true;
        }
        else
        {
            if (!Advertisement.isInitialized)
            {
                Advertisement.Initialize(gameId);
            }
            return false;
        }
    }

    public void ShowRewardedAd()
    {
        ShowOptions options = new ShowOptions
        {
            resultCallback = HandleShowResult
        };

        Advertisement.Show("rewardedVideo", options);
    }

    /// <summary>
    /// Only a finished view refreshes the stats UI; a skipped or failed ad only writes to the log.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                PlayUIController.instance.UpdateStatsUI();
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
