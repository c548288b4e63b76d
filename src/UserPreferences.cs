/*
 * Sets the store links that other scripts open. Awake writes the key UserPref to PlayerPrefs,
 * reads it back and passes it on. For that value, SetStoreLinks copies the private links into the
 * static fields that RateButton, RateUsScript and mmManager read.
 */
using UnityEngine;

public class UserPreferences : MonoBehaviour
{
    private string moreAppsLink_Android_4WG = "https://play.google.com/store/apps/developer?id=Example+Studio";
    private string rateUsLink_Android_4WG = "https://play.google.com/store/apps/details?id=com.example.police.motor.bike.chase";

    /// <summary>
    /// These fields are static and pre-filled, so they hold a link before Awake runs, and also when
    /// the key matches no case.
    /// </summary>
    public static string moreAppsLink = "https://play.google.com/store/apps/developer?id=Example+Studio";
    public static string rateUsLink = "https://play.google.com/store/apps/details?id=com.example.police.motor.bike.chase";


    private void Awake()
    {       
        SetUserPreferences("4WG");       
        SetAdIds(GetUserPreferences());
        SetStoreLinks(GetUserPreferences());
    }

    private void SetUserPreferences(string _user)
    {
        PlayerPrefs.SetString("UserPref", _user);        
    }

    private string GetUserPreferences()
    {        
        return PlayerPrefs.GetString("UserPref", string.Empty);
    }

    private void SetAdIds(string _userPref){
    }

    private void SetStoreLinks(string _userPref){
        switch (_userPref)
        {
            case "4WG":
                #region AppStore Links
                moreAppsLink = moreAppsLink_Android_4WG;
                rateUsLink = rateUsLink_Android_4WG;
                #endregion
                break;
        }
    }    
}
