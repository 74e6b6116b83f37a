using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Shows the ads that the menu and the levels ask for through its flags.
/// </summary>
public class AdCallerScript : MonoBehaviour {

    /// <summary>
    /// Set to show a rewarded video; watched is set once one has been watched to the end.
    /// </summary>
    public static bool watch;
    public static bool watched;
    public static bool showInterstitial;
    public static bool availibleVideo;

	// Update is called once per frame
	void Update () {
        availibleVideo = Advertisement.IsReady("rewardedVideo");
        if (watch)
        {
            watch = false;
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;
            Advertisement.Show("rewardedVideo", options);
        }
        if (showInterstitial)
        {
            showInterstitial = false;
            Advertisement.Show("video");
        }
	}

    void HandleShowResult(ShowResult result)
    {
        // A skipped or failed video grants nothing.
        if (result == ShowResult.Finished)
            watched = true;
    }
}
