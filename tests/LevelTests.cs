/*
 * Drives the level scene, which shows only the mission for the saved level, through its timer,
 * pause, fail, complete and rating flows. Play saves the level and reopens the scene, so one test
 * can call it several times and each call starts that level afresh. Some tests call
 * GamePlayController.Instance methods directly to reach the complete, fail or rating state without
 * playing it out. Checks read the Timer text, music volume, Time.timeScale, saved cash and
 * progress, and printed ad and sound lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Reads the timer label's text. This throws if the Timer object is inactive.
    /// </summary>
    static string Timer => Get("Timer").GetComponent<Text>().text;

    [Fact]
    public void OnlyTheSavedLevelIsShownWithThePlayerAndBikeOnItsSpawnPoints()
    {
        Play(7);
        Assert.True(Shown("Mission7"));
        Assert.False(Shown("Mission1") || Shown("Mission6"));
        Assert.Equal(Get("PlayerSpawn").transform.position, Get("Player").transform.position);
        Assert.Equal(Get("BikeSpawn").transform.position, Get("Bike").transform.position);
    }

    [Fact]
    public void ControlFollowsTheLevel()
    {
        Play(3);
        // Level 3 starts on the bike with the red light, and level 4 starts on foot.
        Assert.True(Shown("Rider") && Shown("BikeUI") && Shown("RedLight") && !Shown("Player"));
        Play(4);
        Assert.True(Shown("Player") && Shown("PlayerUI") && !Shown("BikeUI"));
        Play(9);
        // Level 9 starts on foot behind a camera fade and switches to the rider with the blue
        // light by 1.8 s. The fade is gone by 2.1 s, and the bike's rigidbody is no longer
        // kinematic.
        Assert.True(Shown("Player") && Shown("CameraFade"));
        Do("wait 1.8");
        Assert.True(Shown("Rider") && Shown("BlueLight") && !Shown("Player"));
        Do("wait 0.3");
        Assert.False(Shown("CameraFade"));
        Assert.False(Get("Bike").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void TheObjectiveIsTypedAndOKStartsTheTimer()
    {
        Play(8);
        Do("wait 2");
        // At 2 s the objective is only partly typed: it starts with the opening letters but is not
        // complete. OK appears only later, and the timer stays empty until OK is clicked.
        Assert.StartsWith("Destroy all e", Get("Story").GetComponent<Text>().text);
        Assert.NotEqual("Destroy all enemy ships.", Get("Story").GetComponent<Text>().text);
        Assert.False(Shown("OK"));
        Do("wait 1");
        Assert.Equal("", Timer);
        Do("click OK", "wait 2");
        Assert.False(Shown("ObjectivePanel"));
        // Two seconds after OK the timer reads 4:57.
        Assert.Equal("4:57", Timer);
    }

    [Fact]
    public void RunningOutOfTimeFailsTheLevelWithOneAd()
    {
        Play(4);
        // 6 s for the objective plus 299 s after OK leaves the level running. One more second
        // reaches the limit and shows the fail panel in place of the player UI.
        Do("wait 6", "click OK", "wait 299");
        Assert.False(Shown("FailPanel"));
        Do("wait 1");
        Assert.True(Shown("FailPanel"));
        Assert.False(Shown("PlayerUI"));
        Do("wait 1");
        Assert.Equal(1, Count("ad: unity interstitial"));
        // One second after failing, exactly one unity interstitial has been printed and the time
        // scale is left at 0.0009.
        Assert.Equal(0.0009f, Time.timeScale);
    }

    [Fact]
    public void PauseMutesAndSlowsTheGameAndResumeUndoesIt()
    {
        Play(4);
        Do("wait 6", "click OK", "click Pause", "wait 10");
        Assert.True(Shown("PausePanel"));
        Assert.Equal(0, MusicVolume);
        // While paused the countdown stops, so after 10 s the timer still reads 4:59 and the music
        // volume is 0. Resume puts both volume and time scale back to 1.
        Assert.Equal("4:59", Timer);
        Do("click Resume");
        Assert.Equal(1, MusicVolume);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("PlayerUI") && !Shown("PausePanel"));
    }

    [Fact]
    public void RestartFromPauseShowsOneAdAndReloadsWithTheMusicOn()
    {
        Play(4);
        // Restart from pause restores the music and prints one ad at once. The loading panel
        // replaces the level panel within 0.1 s. After 5 s the level scene, named Level1 whatever
        // the mission, has reloaded on Mission4.
        Do("click Pause", "click Restart");
        Assert.Equal(1, MusicVolume);
        Assert.Equal(1, Count("ad: unity interstitial"));
        Do("wait 0.1");
        Assert.True(Shown("LoadingPanel") && !Shown("LevelPanel"));
        Do("wait 5");
        Assert.Equal("Level1", Host.CurrentScene);
        Assert.True(Shown("Mission4"));
    }

    [Fact]
    public void MainMenuFromPauseShowsOneAdAndFromFailNone()
    {
        Play(4);
        Do("click Pause", "click MainMenu");
        Assert.Equal("MainMenu", Host.CurrentScene);
        Assert.Equal(1, Count("ad: unity interstitial"));
        Assert.Equal(1, MusicVolume);
        // LoadScene(5) reopens the level, and OnFail puts it directly into the fail state. After
        // the MainMenu click the interstitial count stands at two.
        Host.LoadScene(5);
        GamePlayController.Instance.OnFail();
        Do("click MainMenu");
        Assert.Equal(2, Count("ad: unity interstitial"));
    }

    [Fact]
    public void KillingEveryEnemyAsksForARatingThenCompletesWithCashAndTheNextLevel()
    {
        PlayerPrefs.SetFloat(Constant._Cash, 1000);
        Play(1);
        // Each enemy takes 100 damage. With one down there is no rating dialog; 3.1 s after the
        // second it appears.
        Do("hit Enemy1 100", "wait 2.9");
        Assert.False(Shown("RateDialog"));
        Do("hit Enemy2 100", "wait 3.1");
        Assert.True(Shown("RateDialog"));
        Do("click Later");
        Assert.True(Shown("CompletePanel") && !Shown("RateDialog"));
        // Starting from 1000, completing level 1 leaves 1750 cash, and the highest unlocked level
        // rises to 2.
        Assert.Equal(1750, Cash);
        Assert.Equal(2, PlayerPrefs.GetInt(Constant._LevelCompleted));
        Assert.True(Printed("sound: level complete"));
    }

    [Fact]
    public void RateOrNeverAnswersThePromptForGood()
    {
        Play(1);
        GamePlayController.Instance.OnRateShown();
        // Rate prints the rating link within 0.1 s, and the complete panel follows between 0.1 and
        // 0.3 s.
        Do("click Rate", "wait 0.1");
        Assert.True(Printed("open URL: " + UserPreferences.rateUsLink));
        Assert.False(Shown("CompletePanel"));
        Do("wait 0.2");
        Assert.True(Shown("CompletePanel"));
        // With RateUs saved as "no", Never goes straight to the complete panel. After that,
        // OnRateShown skips the dialog and shows the complete panel directly.
        PlayerPrefs.SetString("RateUs", "no");
        Play(1);
        GamePlayController.Instance.OnRateShown();
        Do("click Never");
        Assert.True(Shown("CompletePanel"));
        Play(1);
        GamePlayController.Instance.OnRateShown();
        Assert.True(Shown("CompletePanel") && !Shown("RateDialog"));
    }

    [Fact]
    public void OnlyTheHighestUnlockedLevelUnlocksAnotherAndTenIsTheLast()
    {
        PlayerPrefs.SetInt(Constant._LevelCompleted, 4);
        Play(2);
        // Completing level 2 while 4 is the highest unlocked leaves progress at 4. Completing
        // level 10 keeps it at 10 and hides NextLevel.
        GamePlayController.Instance.OnComplete();
        Assert.Equal(4, PlayerPrefs.GetInt(Constant._LevelCompleted));
        PlayerPrefs.SetInt(Constant._LevelCompleted, 10);
        Play(10);
        GamePlayController.Instance.OnComplete();
        Assert.Equal(10, PlayerPrefs.GetInt(Constant._LevelCompleted));
        Assert.False(Shown("NextLevel"));
    }

    [Fact]
    public void NextLevelLoadsTheFollowingMission()
    {
        Play(1);
        GamePlayController.Instance.OnComplete();
        Do("click NextLevel");
        Assert.Equal(2, PlayerPrefs.GetInt(Constant._CurrentLevel));
        // NextLevel saves level 2 as current at once, and the reload shows Mission2 within 5.1 s.
        Do("wait 5.1");
        Assert.True(Shown("Mission2"));
    }

    [Fact]
    public void TheEndTriggerStopsTheBikeAndAsksForARating()
    {
        Play(3);
        // The finish trigger makes the bike kinematic within 3 s. The rating dialog appears
        // between 3 and 3.3 s.
        Do("enter Finish Bike", "wait 3");
        Assert.True(Get("Bike").GetComponent<Rigidbody>().isKinematic);
        Assert.False(Shown("RateDialog"));
        Do("wait 0.3");
        Assert.True(Shown("RateDialog"));
    }
}
