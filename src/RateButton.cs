/*
 * Button handler that plays the click sound, then opens UserPreferences.rateUsLink.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateButton : MonoBehaviour
{
    public void RateButtonClick()
    {
        AudioManager._Instance.buttonSound();
        Application.OpenURL(UserPreferences.rateUsLink);
    }
}
