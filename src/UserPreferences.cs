/*
 * Publishes ad identifiers and store links as static strings chosen by a profile name. Awake
 * stores the name under the UserPref key, reads it back and passes it to three setters. Each
 * setter copies the matching private set into the statics read by the menu, rating and ad-link
 * buttons. Until this Awake has run, every static is an empty string, and a name that matches no
 * case leaves the statics unchanged.
 */
using UnityEngine;

public class UserPreferences : MonoBehaviour
{
    private string unityGameId_Privelin = "YOUR_UNITY_GAME_ID";
    private string admobBannerId_Privelin = "YOUR_ADMOB_BANNER_ID";
    private string admobInterstitialId_Privelin = "YOUR_ADMOB_INTERSTITIAL_ID";
    private string adcolonyAppId_Privelin = "YOUR_ADCOLONY_APP_ID";
    private string adColonyZoneId_Privelin = "YOUR_ADCOLONY_ZONE_ID";
    private string moreAppsLink_Privelin = "https://play.google.com/store/apps/developer?id=Example+Studio";
    private string rateUsLink_Privelin = "https://play.google.com/store/apps/details?id=com.example.sharkgame";
    private string ad1Link_Privelin = "https://play.google.com/store/apps/details?id=com.example.game1";
    private string ad2Link_Privelin = "https://play.google.com/store/apps/details?id=com.example.game2";
    private string ad3Link_Privelin = "https://play.google.com/store/apps/details?id=com.example.game3";
    private string ad4Link_Privelin = "https://play.google.com/store/apps/details?id=com.example.game4";



    /// <summary>
    /// The second profile's values are all empty, so selecting it publishes empty ids and links.
    /// </summary>
    private string unityGameId_Galvodex = string.Empty;
    private string admobBannerId_Galvodex = string.Empty;
    private string admobInterstitialId_Galvodex = string.Empty;
    private string adcolonyAppId_Galvodex = string.Empty;
    private string adColonyZoneId_Galvodex = string.Empty;
    private string moreAppsLink_Galvodex = string.Empty;
    private string rateUsLink_Galvodex = string.Empty;
    private string ad1Link_Galvodex = string.Empty;
    private string ad2Link_Galvodex = string.Empty;
    private string ad3Link_Galvodex = string.Empty;
    private string ad4Link_Galvodex = string.Empty;


    /// <summary>
    /// Static fields outlive scene loads for the life of the process, so values set once stay
    /// readable from later scenes.
    /// </summary>
    public static string unityGameId = string.Empty;
    public static string admobBannerId = string.Empty;
    public static string admobInterstitialId = string.Empty;
    public static string adcolonyAppId = string.Empty;
    public static string adcolonyZoneId = string.Empty;
    public static string moreAppsLink = string.Empty;
    public static string rateUsLink = string.Empty;
    public static string ad1Link = string.Empty;
    public static string ad2Link = string.Empty;
    public static string ad3Link = string.Empty;
    public static string ad4Link = string.Empty;


    void Awake()
    {
        // The name is written before it is read back, so all three setters below receive
        // "Privelin" here.
        SetUserPreferences("Privelin");
        SetAdIds(GetUserPreferences());
        SetStoreLinks(GetUserPreferences());
         SetAdLinks(GetUserPreferences());
    }

    /// <summary>
    /// PlayerPrefs keeps the name across sessions, though Awake rewrites it on every run.
    /// </summary>
    void SetUserPreferences(string _user)
    {
        PlayerPrefs.SetString("UserPref", _user);
    }

    /// <summary>
    /// A missing key yields an empty string, which matches neither case in the setters.
    /// </summary>
    string GetUserPreferences()
    {
        return PlayerPrefs.GetString("UserPref", string.Empty);
    }

    /// <summary>
    /// Fills the five ad-network identifiers for the given profile.
    /// </summary>
    void SetAdIds(string _userPref)
    {
        // This is a case-sensitive exact match with no default branch, so any other name keeps the
        // statics' previous values.
        switch (_userPref)
        {
            case "Privelin":
                unityGameId = unityGameId_Privelin;
                admobBannerId = admobBannerId_Privelin;
                admobInterstitialId = admobInterstitialId_Privelin;
                adcolonyAppId = adcolonyAppId_Privelin;
                adcolonyZoneId = adColonyZoneId_Privelin;
                break;
            case "Galvodex":
                unityGameId = unityGameId_Galvodex;
                admobBannerId = admobBannerId_Galvodex;
                admobInterstitialId = admobInterstitialId_Galvodex;
                adcolonyAppId = adcolonyAppId_Galvodex;
                adcolonyZoneId = adColonyZoneId_Galvodex;
                break;
        }
    }

    /// <summary>
    /// Sets only the more-apps and rate links, which the main menu and the rating buttons open.
    /// </summary>
    void SetStoreLinks(string _userPref)
    {
        switch (_userPref)
        {
            case "Privelin":
                moreAppsLink = moreAppsLink_Privelin;
                rateUsLink = rateUsLink_Privelin;
                break;
            case "Galvodex":
                moreAppsLink = moreAppsLink_Galvodex;
                rateUsLink = rateUsLink_Galvodex;
                break;
        }
    }

    /// <summary>
    /// Fills the four links opened by mmManager's OnAd1 to OnAd4.
    /// </summary>
    void SetAdLinks(string _userPref)
    {
        switch(_userPref)
        {
            case "Privelin":
                ad1Link = ad1Link_Privelin;
                ad2Link = ad2Link_Privelin;
                ad3Link = ad3Link_Privelin;
                ad4Link = ad4Link_Privelin;
                break;
            case "Galvodex":
                ad1Link = ad1Link_Galvodex;
                ad2Link = ad2Link_Galvodex;
                ad3Link = ad3Link_Galvodex;
                ad4Link = ad4Link_Galvodex;
                break;
        }
    }
}
