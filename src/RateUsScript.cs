/*
 * Rating prompt with three choices, each finishing the level through
 * GamePlayController.Instance.OnComplete and hiding itself. Rate and Never store RateUs as yes;
 * Rate also opens the store link and finishes 0.2 seconds later through Invoke.
 */
using UnityEngine;

public class RateUsScript : MonoBehaviour
{
    void Start()
    {

    }

    public void Later()
    {
        GamePlayController.Instance.OnComplete();
        AudioManager._Instance.buttonSound();
        gameObject.SetActive(false);

    }

    public void Rate()
    {
        PlayerPrefs.SetString("RateUs", "yes");
        Application.OpenURL(UserPreferences.rateUsLink);
        Invoke("_callLevel", 0.2f);
    }

    void _callLevel()
    {
        GamePlayController.Instance.OnComplete();
        gameObject.SetActive(false);
    }

    public void Never()
    {
        PlayerPrefs.SetString("RateUs", "yes");
        GamePlayController.Instance.OnComplete();
        AudioManager._Instance.buttonSound();
        gameObject.SetActive(false);
    }
}
