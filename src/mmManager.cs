/*
 * Runs the main menu. Start restores normal time, and Update opens the exit panel on Escape with
 * an ad request. _OnButtonPress routes each button by its GameObject name to loading, links,
 * quitting, or the exit and privacy panels. isPrivacyActive links the Privacy and Accept buttons
 * to the Escape check.
 */
using UnityEngine;

public class mmManager : MonoBehaviour
{
    public enum developer
    {
        Galvodex,
         Torteren,
        Privelin
    };

    #region Public Variables
    public GameObject exitPanel;


    public GameObject privacy;
    #endregion

    #region Private Variable

    /// <summary>
    /// Set by the Privacy button and cleared by Accept; while it is true, Escape does not open the
    /// exit panel.
    /// </summary>
    bool isPrivacyActive = false;   

    #endregion

    #region Public Methods



    // Use this for initialization
    void Start()
    {
        
        Time.timeScale = 1.0f;
    }

    // Update is called once per frame
    void Update()
    {
        {
            // Escape opens the panel only when it is hidden, so each opening requests one unity
            // ad.
            if (Input.GetKeyDown(KeyCode.Escape) && !exitPanel.activeSelf && !isPrivacyActive)
            {                
                exitPanel.SetActive(true);     
                AdsNetwork.ShowNonIncentiveAd("unity");           
            }
        }
    }

    // Button Press
    public void _OnButtonPress(GameObject obj)
    {
        // Cases match the GameObject's name, so a renamed button no longer reaches its case.
        switch (obj.name)
        {
            case "Play":
                AudioManager._Instance.buttonSound();
                AdsNetwork.ShowNonIncentiveAd("admob");
                Application.LoadLevel("BikeSelection");               
                break;

            case "More":
                AudioManager._Instance.buttonSound();
                Application.OpenURL(UserPreferences.moreAppsLink);
                break;

            case "Rate":
                AudioManager._Instance.buttonSound();
                Application.OpenURL(UserPreferences.rateUsLink);
                break;

            case "Yes":
                // The sound call after Quit still runs, since Quit does not leave this method.
                Application.Quit();
                AudioManager._Instance.buttonSound();
                break;

            // Opens the panel like Escape does, but without the privacy check or click sound.
            case "Exit":
                if (!exitPanel.activeSelf)
                {
                    exitPanel.SetActive(true);
                    
                    AdsNetwork.ShowNonIncentiveAd("unity");
                }
                break;

            case "No":
                exitPanel.SetActive(false);
                AudioManager._Instance.buttonSound();
                break;

            // This case only plays the click sound.
            case "FreeCoins":
                AudioManager._Instance.buttonSound();
                break;

            case "Privacy":
                privacy.SetActive(true);
                isPrivacyActive = true;
                AudioManager._Instance.buttonSound();
                break;

            case "Accept":
                privacy.SetActive(false);
                isPrivacyActive = false;
                AudioManager._Instance.buttonSound();
                break;
        }
    }

    #endregion // Public Methods
}
