/*
 * Drives one level. Awake resets the shared flags in Constant, reads the level number from
 * PlayerPrefs and takes that level's time limit and enemy count from the tables. Update ends the
 * level as a win once kills equal the enemy total, fading the camera and calling OnRateShown three
 * seconds later. While the timer runs, Update counts it down and calls OnFail when it reaches
 * zero. Pausing sets flags that let a later restart or main menu show one ad, and completion adds
 * 750 cash and may raise the unlocked level count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;

public class GamePlayController : MonoBehaviour
{

    private int tempLevelNo = 1;
    public GameObject pausePanel;
    public GameObject gFailPanel;
    public GameObject gCompletePanel;
    public GameObject RateDialog;
    public GameObject objectivePanel;
    public GameObject loading;

    public GameObject _next;
    public GameObject _MountButton;

    public GameObject _bikeSoundEffects;

    public GameObject[] UIElement;

    int levelCount;
    string levelName;

    float Minuts;
    float Hours;
    float Secont;

    private bool isGameFail = false;
    private bool isAdDisplay = false;

    private int Clevel;
    private int Slevel;

    private int tEnemy;
    private int kEnemy;

    private string timeText = string.Empty;

    public Text lblTime;

    float totalTime;

    /// <summary>
    /// Only the first Awake sets this; any later instance leaves it pointing at the first.
    /// </summary>
    public static GamePlayController Instance;

    void Awake()
    {

        if (Instance == null)
        {
            Instance = this;
        }

        Time.timeScale = 1;
        // Static fields survive scene loads, so the previous level's kills and state flags are
        // cleared here. Without this, a replayed level could count as won or failed at once.
        Constant.killEnemy = 0;
        Constant.isLevelFail = false;
        Constant.gamepause = false;
        Constant.isGameComplete = false;
        Constant.isGameOver = false;
        Constant.isLevelUp = false;
        Constant.isTimeUp = false;
        Constant.isBombDisplay = false;
        Constant.isAdDisplayOnRestart = false;
        Constant.isAdDisplayOnMainMenu = false;
        Constant.isTimeStart = false;
        Constant.isMoveToLevelSelection = false;
        Constant.ObjectiveShownComplte = false;

        // Falls back to level 1 when nothing has been saved.
        Constant.CurrentLevelNo = PlayerPrefs.GetInt(Constant._CurrentLevel, 1);

        tempLevelNo = Constant.CurrentLevelNo;

        // Level numbers are 1-based and the tables 0-based, so level 1 reads timeArr[0], which is
        // 300 seconds.
        totalTime = Constant.timeArr[tempLevelNo - 1];

        Constant.TotalEnemy = Constant.enemyArr[tempLevelNo - 1];
        Debug.Log("Total Enemy===" + Constant.TotalEnemy);
        Debug.Log("Killed Enemy===" + Constant.killEnemy);


        // Level 10 hides the next button; OnComplete also stops raising the completed count beyond
        // 10.
        if (tempLevelNo == 10)
        {
            _next.SetActive(false);
        }

        // For these levels the camera fades in from full fade over 1.4 seconds, and the UI starts
        // hidden.
        if (Constant.CurrentLevelNo == 1 || Constant.CurrentLevelNo == 2 || Constant.CurrentLevelNo == 5 || Constant.CurrentLevelNo == 6 || Constant.CurrentLevelNo == 9 || Constant.CurrentLevelNo == 10)
        {
            iTween.CameraFadeAdd();
            iTween.CameraFadeFrom(1, 1.4f);
            LevelHandler._Instance.OnHideUI();
        }

    }

    void ShowObjectice()
    {
        objectivePanel.SetActive(true);
    }

    void hideLoading()
    {
        Debug.Log("Calling this....");
        objectivePanel.SetActive(true);
        loading.SetActive(false);
    }

    public void OKButton()
    {
        if (AudioManager._Instance != null)
        {
            AudioManager._Instance.buttonSound();
        }
        Constant.isTimeStart = true;
        objectivePanel.SetActive(false);
        Constant.ObjectiveShownComplte = true;

    }

    void ShowMainPanel()
    {
        Debug.Log("Object this....");
        Constant.isTimeStart = true;
        objectivePanel.SetActive(false);
        AudioManager._Instance.PlayBgMusic();
    }


    // Update is called once per frame
    void Update()
    {
        // isGameOver makes this branch run only once, and OnRateShown is invoked after the same 3
        // seconds the fade takes. Because Awake zeroes killEnemy, a TotalEnemy of 0 would end the
        // level on the first frame.
        if (Constant.TotalEnemy == Constant.killEnemy && !Constant.isGameOver)
        {
            Constant.isGameOver = true;
            iTween.CameraFadeAdd();
            iTween.CameraFadeTo(1, 3);
            Invoke("OnRateShown", 3);
        }

        if (Constant.isTimeStart)
        {
            // Time.deltaTime is scaled, so the countdown nearly stops while SetTimeScale holds the
            // scale at 0.0009.
            totalTime = totalTime - Time.deltaTime;
            // The cast truncates toward zero, so wholeSeconds is 0 while totalTime is between -1 and 1.
            // OnFail can run on several frames in that window; its isLevelFail check keeps the ad
            // to one.
            int wholeSeconds = (int)totalTime;

            CalculateTime();
            timeText = string.Empty;
            // Minuts keeps a fraction until this cast. With totalTime at 125, Minuts is 2.083 and
            // Secont is 5, so the label shows "2:5"; seconds are not zero-padded.
            timeText += (int)Minuts;
            timeText += ":";
            timeText += (int)Secont;

            if (lblTime)
            {
                lblTime.text = timeText;
            }

            if (wholeSeconds == 0 && !Constant.isTimeUp)
            {
                OnFail();
            }
        }
    }

    public void OnRestart()
    {

        if (AudioManager._Instance != null)
        {
            AudioManager._Instance.adSource[1].volume = 1;
            AudioManager._Instance.buttonSound();
        }

        pausePanel.SetActive(false);

        // An ad shows only if a pause has happened since the last ad. Clearing both flags keeps
        // MainMenu from showing a second one.
        if (Constant.isAdDisplayOnRestart)
        {
            Constant.isAdDisplayOnRestart = false;
            Constant.isAdDisplayOnMainMenu = false;
            AdsNetwork.ShowNonIncentiveAd("unity");
        }


        Constant.isMoveToLevelSelection = true;
        loading.SetActive(true);
        Application.LoadLevel(2);
    }

    public void OnResume()
    {
        // Undoes the slowdown from OnPause and restores the volume of adSource[1].
        Time.timeScale = 1;

        if (AudioManager._Instance != null)
        {
            AudioManager._Instance.adSource[1].volume = 1;
            AudioManager._Instance.buttonSound();
        }

        pausePanel.SetActive(false);
        LevelHandler._Instance._playerUI.SetActive(true);
    }

    public void OnPause()
    {
        if (AudioManager._Instance != null)
        {
            AudioManager._Instance.buttonSound();
            // adSource[1] is muted while paused; resume, restart and main menu set it back to 1.
            AudioManager._Instance.adSource[1].volume = 0;

        }

        pausePanel.SetActive(true);
        Constant.isAdDisplayOnMainMenu = true;
        Constant.isAdDisplayOnRestart = true;
        SetTimeScale();

        LevelHandler._Instance._playerUI.SetActive(false);
    }

    public void MainMenu()
    {

        if (AudioManager._Instance != null)
        {
            AudioManager._Instance.adSource[1].volume = 1;
            AudioManager._Instance.buttonSound();
        }

        if (Constant.isAdDisplayOnMainMenu)
        {
            Constant.isAdDisplayOnMainMenu = false;
            Constant.isAdDisplayOnRestart = false;
            AdsNetwork.ShowNonIncentiveAd("unity");
        }

        loading.SetActive(true);
        Application.LoadLevel(1);
    }

    /// <summary>
    /// Shows the rate dialog unless the saved "RateUs" string is "yes", in which case it completes
    /// the level directly.
    /// </summary>
    public void OnRateShown()
    {
        Constant.RateUsCount++;
        if (PlayerPrefs.GetString("RateUs") != "yes")

        {
            RateDialog.SetActive(true);
            Constant.RateUsCount = 0;
        }
        else
        {
            OnComplete();
        }

        if (LevelHandler._Instance != null)
        {
            LevelHandler._Instance.OnRemoveUI();
        }

        if (_bikeSoundEffects)
        {
            _bikeSoundEffects.SetActive(false);
        }


    }

    public void OnComplete()
    {

        // This flag limits the sound and ad to the first call, but the 750 cash below is added on
        // every call.
        if (!Constant.isGameComplete)
        {
            Constant.isGameComplete = true;
            AudioManager._Instance.levelCompleteSound();
            AdsNetwork.ShowNonIncentiveAd("unity");
        }

        if (LevelHandler._Instance != null)
        {
            LevelHandler._Instance.OnRemoveUI();
        }

        if (_bikeSoundEffects)
        {
            _bikeSoundEffects.SetActive(false);
        }

        // For example, with no saved balance, 520 + 750 = 1270 is stored.
        float cash = PlayerPrefs.GetFloat(Constant._Cash, 520);
        float tempCashTotal = cash + 750f;
        PlayerPrefs.SetFloat(Constant._Cash, tempCashTotal);

        Debug.Log("Level Completed Sucessfuly....");

        SetTimeScale();
        gCompletePanel.SetActive(true);



        // Slevel is the level just played and Clevel the highest unlocked. Only finishing the
        // highest unlocked level raises it, up to 10: completing 3 with 3 unlocked stores 4,
        // completing 9 stores 10, and completing 10 leaves it at 10.
        Slevel = PlayerPrefs.GetInt(Constant._CurrentLevel, 1);
        Clevel = PlayerPrefs.GetInt(Constant._LevelCompleted, 1);
        if (Clevel == Slevel)
        {
            if (Clevel <= 9)
            {
                Clevel = Clevel + 1;
                PlayerPrefs.SetInt(Constant._LevelCompleted, Clevel);
            }
        }
        else
        {
            PlayerPrefs.SetInt(Constant._CurrentLevel, Slevel);
        }
    }

    public void OnFail()
    {

        if (LevelHandler._Instance != null)
        {
            LevelHandler._Instance.OnRemoveUI();
        }

        if (_bikeSoundEffects)
        {
            _bikeSoundEffects.SetActive(false);
        }

        // Update can call OnFail on several frames; this flag limits the time-scale change and the
        // ad to the first call, while UI hiding and the panel repeat.
        if (!Constant.isLevelFail)
        {
            Constant.isLevelFail = true;
            // Invoke with a delay of 0 runs SetTimeScale on a later frame rather than during this
            // call.
            Invoke("SetTimeScale", 0f);
            AdsNetwork.ShowNonIncentiveAd("unity");
        }
        gFailPanel.SetActive(true);
    }

    public void NextLevel()
    {
        // Counts on from the level this scene loaded with, not from the unlocked count; from level
        // 10 it would save 11, although the next button is hidden there.
        Slevel = tempLevelNo + 1;
        PlayerPrefs.SetInt(Constant._CurrentLevel, Slevel);
        Debug.Log("The Selected Value is==" + Slevel);
        loading.SetActive(true);
        Constant.isMoveToLevelSelection = true;
        // Completion left the scale at 0.0009, so normal speed is restored before loading.
        Time.timeScale = 1;
        Application.LoadLevel(2);

    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so the scale is set to 1 first; at 0.0009 the one-second
    /// wait would last about 1111 real seconds.
    /// </summary>
    IEnumerator OnLoadLevel(int val)
    {
        Time.timeScale = 1;
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene(val);
    }

    void CalculateTime()
    {
        Minuts = totalTime / 60;
        Hours = Minuts / 60;

        Secont = totalTime % 60;
    }


    void SetTimeScale()
    {
        // Everything driven by scaled time runs at 0.0009 speed. The first object found named "As"
        // is muted as well, and it must carry an AudioSource.
        Time.timeScale = 0.0009f;

        if (GameObject.Find("As"))
        {
            GameObject.Find("As").GetComponent<AudioSource>().volume = 0;
        }

    }

    void ReverseAnimateObject(GameObject obj)
    {
        Animation anim = obj.GetComponent<Animation>();
        string tempName = string.Empty;
        // The loop leaves tempName set to the last state enumerated, so only that clip is reversed
        // and played.
        foreach (AnimationState state in anim)
        {
            tempName = state.name;
        }

        // A speed of -1, starting from the clip's end time, plays the clip backwards to its start.
        anim[tempName].speed = -1;
        anim[tempName].time = anim[tempName].length;
        anim.Play(tempName);

    }

    void FarwordAnimateObject(GameObject obj)
    {

        // The object is activated first because Animation does not play on an inactive object.
        obj.SetActive(true);
        Animation anim = obj.GetComponent<Animation>();
        string tempName = string.Empty;
        foreach (AnimationState state in anim)
        {
            tempName = state.name;
        }

        anim[tempName].speed = 1;

        anim.Play(tempName);
    }

}
