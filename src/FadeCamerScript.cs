/*
 * On Awake, picks the control mode for the saved current level through LevelHandler. Levels 4, 7,
 * 8 and 10 use player control, level 3 uses the bike controller, and every other level uses
 * controller switch 1. Level 10 also starts a coroutine that shows the UI after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;

public class FadeCamerScript : MonoBehaviour
{
    void Awake()
    {
        if (PlayerPrefs.GetInt(Constant._CurrentLevel) == 4 || PlayerPrefs.GetInt(Constant._CurrentLevel) == 7 || PlayerPrefs.GetInt(Constant._CurrentLevel) == 8 || PlayerPrefs.GetInt(Constant._CurrentLevel) == 10)
        {
            LevelHandler._Instance._OnPlayerControl();
            Debug.Log("Calling This Function...");

            if (PlayerPrefs.GetInt(Constant._CurrentLevel) == 10)
            {
                StartCoroutine("ShowUI", 0.3f);
            }
        }
        else if (PlayerPrefs.GetInt(Constant._CurrentLevel) == 3)
        {
            LevelHandler._Instance._OnBikeController();
        }
        else
        {
            LevelHandler._Instance._OnControllerSwitch(1);
        }

    }

    IEnumerator ShowUI()
    {
        yield return new WaitForSeconds(0.2f);
        LevelHandler._Instance.OnShowUI();
        yield return new WaitForSeconds(0.2f);
        yield return new WaitForSeconds(1);
    }
}
