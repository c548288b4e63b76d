/*
 * Holds shared game data in static fields: the string keys other classes use for PlayerPrefs,
 * per-level tables, and flags and counters that gameplay scripts set and check to coordinate
 * state. Static fields keep their values across scene loads, so GamePlayController.Awake resets
 * most of the flags at the start of each level. A few static helpers wrap object activation and
 * scene loading.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;
using System;

public class Constant : MonoBehaviour
{

    /// <summary>
    /// These are PlayerPrefs keys. Changing a value leaves data saved under the old key unread;
    /// cash, for example, would fall back to its 520 default.
    /// </summary>
    public static string _Cash = "Cash";
    public static string _CurrentLevel = "currentLevel";
    public static string _LevelCompleted = "completed";
    public static string _Weapon0 = "Gun0";
    public static string _h1 = "H1";
    public static string _h2 = "H2";
    public static string _h3 = "H3";
    public static string _Weapon1 = "Gun1";
    public static string _Weapon2 = "Gun2";
    public static string _Weapon3 = "Gun3";
    public static string _Weapon4 = "Gun4";
    public static string _Weapon = "Gun";
    public static string _Helliopter = "Helic";
    public static string _GameMusic = "Music";
    public static string _GameSound = "Sound";
    public static string _dName = string.Empty;

    /// <summary>
    /// GamePlayController.OnRateShown increments this and sets it back to 0 whenever the rate
    /// dialog opens.
    /// </summary>
    public static int RateUsCount = 0;

    public static bool IsExitShow = false;
    public static int AdShown = 0;

    public static bool isBombDisplay = false;
    public static string _totalCash = "cash";
    public static string _devString = "_GT";

    public static bool _loadLevelSelection = false;

    public static int _bottleTotal = 0;
    public static int _bottleCount = 0;

    public static bool isCarEnter = false;
    public static bool isCarExit = true;

    /// <summary>
    /// GamePlayController indexes both tables with CurrentLevelNo - 1. Level 11, for example, gets
    /// 240 seconds and 3 enemies. A level number past the table length (15 and 16 entries) is out
    /// of range.
    /// </summary>
    public static float[] timeArr = { 300, 300, 300, 300, 300, 300, 300, 300, 300, 300, 240, 300, 400, 400, 400 };// Time on each leve in second             
    public static int[] enemyArr = { 2, 2, 1, 2, 4, 6, 4, 1, 4, 6, 3, 3, 3, 3, 3, 3 };// No of Enemies on side

    public static bool gamepause = false;
    public static bool gameover = false;

    public static int weaponIndex = 0;
    public static int helicopterIndex = 0;

    public static bool isObjectiveDisplay = false;
    public static bool isMoveToLevelSelection = false;
    public static bool _isHeli1Unlock = false;
    public static bool _isHeli2Unlock = false;
    /// <summary>
    /// GamePlayController sets TotalEnemy from enemyArr and ends the level as won when killEnemy
    /// equals it. EnableCheckPoint reacts only while killEnemy is exactly 2.
    /// </summary>
    public static int TotalEnemy = 0;
    public static int killEnemy = 0;
    public static bool isLevelUp = false;

    public static int TotalBomb = 0;
    public static int DifcuseBomb = 0;

    /// <summary>
    /// The level countdown in GamePlayController.Update runs only while this is true; OKButton sets
    /// it.
    /// </summary>
    public static bool isTimeStart = false;

    /// <summary>
    /// OnPause sets both flags. OnRestart or MainMenu consumes them and clears both, so at most one
    /// ad follows each pause.
    /// </summary>
    public static bool isAdDisplayOnRestart = false;
    public static bool isAdDisplayOnMainMenu = false;

    public static int randomIncrement = 0;
    public static int[] randompos = new int[10];
    public static List<int> sortPos = new List<int>();
    public static int moveToPosition = 0;


    /// <summary>
    /// GamePlayController.Awake loads this from PlayerPrefs, so the initializer of 1 only matters
    /// before that runs.
    /// </summary>
    public static int LevelNo = 0;

    public static bool isLevelFail = false;

    public static bool isLevelComeplete = false;

    public static bool _isCompanionActive = false;

    public static bool isAmmoOut = false;

    public static bool isLevelSelectionShown = false;

    public static bool isGameComplete = false;

    public static bool isGameOver = false;

    public static bool isTimeUp = false;

    public static bool isAmmoAddPanel = false;

    public static int CurrentLevelNo = 1;

    public static bool ObjectiveShownComplte = false;

    public static bool isAnimateMountedButton = false;

    public static int _CNumber = 0;

    public static string GalvodexURLMoreApp_Android = "https://store.example/developer?id=studio-one";
    public static string GalvodexURLRate_Android = "https://store.example/apps/details?id=YOUR_APP_ID&hl=en";

    public static string GalvodexURLMoreApp_IOS = "https://appstore.example/developer/studio-one/YOUR_DEVELOPER_ID";
    public static string GalvodexURLRate_IOS = "https://appstore.example/app/YOUR_APP_ID";

    public static string TorterenURLMoreApp_Android = "https://store.example/apps/details?id=studio-two";
    public static string TorterenURLRate_Android = "https://store.example/apps/details?id=YOUR_APP_ID_2";

    public static string TorterenURLMoreApp_IOS = "";
    public static string TorterenURLRate_IOS = "";

    public static string PrivelinURLMoreApp_Android = "https://store.example/developer?id=studio-three";
    public static string PrivelinURlRate_Android = "https://store.example/apps/details?id=&hl=en";

    public static string PrivelinURLMoreApp_IOS = "";
    public static string PrivelinURlRate_IOS = "";

    /// <summary>
    /// Logs first, which reads obj.name, so obj must not be null; the effect is the same as
    /// obj.SetActive(val).
    /// </summary>
    public static void ShowHideObject(GameObject obj, bool val)
    {
        Debug.Log("Object: " + obj.name + " Valaue: " + val);
        if (val)
        {
            obj.SetActive(true);
        }
        else
        {
            obj.SetActive(false);
        }
    }

    public static void LoadSceneName(string str)
    {
        SceneManager.LoadScene(str);
    }

    public static void FadeIn(float t)
    {

    }
    public static void FadeOut(float t)
    {

    }

}
