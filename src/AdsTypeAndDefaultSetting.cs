using UnityEngine;

/// <summary>
/// The ad type names that AdsManager compares and records, the flag for a failed level, and the
/// steps that follow an ad.
/// </summary>
public class AdsTypeAndDefaultSetting
{
    /// <summary>
    /// PlayerPrefs key for the type of the AdMob or Facebook ad whose close is awaited.
    /// </summary>
    public static string playerprefkey = "AdsType";

    public static string Quit = "Quit";
    public static string levelFailed = "LevelFailed";

    /// <summary>
    /// Set once a level-failed ad is over. The game reads it.
    /// </summary>
    public static bool islevelFailed;

    /// <summary>
    /// The step after a back-press, pause, complete or quit ad: a Quit ad ends the game, any other
    /// type hands back to the game as it was.
    /// </summary>
    public static void PauseCompleteAndQuitCheck()
    {
        if (AdsManager.AdType == Quit)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// A back press for which no ad was ready takes the same step at once.
    /// </summary>
    public static void BackPressCheck()
    {
        PauseCompleteAndQuitCheck();
    }

    /// <summary>
    /// Acts on the close of an AdMob interstitial outside scene 0 or of a Facebook interstitial,
    /// using the ad type recorded when it was shown.
    /// </summary>
    public static void AdsClosedEvent()
    {
        string adsType = PlayerPrefs.GetString(playerprefkey);
        PlayerPrefs.DeleteKey(playerprefkey);

        if (adsType == levelFailed)
        {
            islevelFailed = true;
        }
        else if (!string.IsNullOrEmpty(adsType))
        {
            AdsManager.AdType = adsType;
            PauseCompleteAndQuitCheck();
        }
    }
}
