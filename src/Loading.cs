using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Loads "Level1" in the background, while the fill bar moves on a fixed one-second timer rather
/// than on real load progress.
/// </summary>
public class Loading : MonoBehaviour
{
    AsyncOperation async = null;
    private string sceneName = string.Empty;
    private string str = string.Empty;
    private float percent;

    public Image bar;

    void OnEnable()
    {
        sceneName = "Level1";
        StartCoroutine(LoadScene());
    }

    IEnumerator LoadScene()
    {

        if (sceneName == string.Empty)
        {
            yield break;
        }

        load();

        async = Application.LoadLevelAsync(sceneName);
        // Holds the loaded scene back until ActivateScene or SwitchScene sets this to true.
        async.allowSceneActivation = false;

        yield return async;

    }

    private void SwitchScene()
    {
        Debug.Log("switching");

        if (async != null)
        {
            async.allowSceneActivation = true;
        }
    }

    // call this function somewhere to activate the scene
    // since allowSceneActivation is set to false
    public void ActivateScene()
    {
        if (async != null)
        {
            async.allowSceneActivation = true;
        }
    }

    void load()
    {	 	  
        InvokeRepeating("ProgressBarCount", 0.0f, 1f);
    }

    void ProgressBarCount()
    {
        percent = percent + 10.0f;
        // percent goes up by exactly 10 each tick, so the exact comparisons match. After six ticks it
        // is 60, and the scene is released with the fill at 60 / 100 = 0.6.
        if (percent == 60.0f)
        {         
            
            ActivateScene();
            AdsNetwork.ShowNonIncentiveAd("chartboost");
        }
        else if (percent == 100.0f)
        {
            // At 100 the repeating timer stops and the bar is full.
            CancelInvoke("ProgressBarCount");
        }
        bar.fillAmount = percent / 100;
    }
}
