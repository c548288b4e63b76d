/*
 * Opens the level selection scene (scene 2) and checks how its buttons read and write saved
 * progress. Constant._LevelCompleted holds the highest unlocked level and Constant._CurrentLevel
 * the one chosen to play. Opening the scene sets the current level to the highest unlocked one. A
 * level button changes it only for an unlocked level, and the rewarded unlock raises the highest
 * level by one, stopping at ten.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectionTests : GameTest
{
    [Fact]
    public void AnUnlockedLevelIsSelectedAndALockedOneRefused()
    {
        PlayerPrefs.SetInt(Constant._LevelCompleted, 3);
        Open(2);
        Assert.Equal(3, PlayerPrefs.GetInt(Constant._CurrentLevel));
        Do("click Level2");
        Assert.Equal(2, PlayerPrefs.GetInt(Constant._CurrentLevel));
        // The chosen button's second child becomes active.
        Assert.True(Get("Level2").transform.GetChild(1).gameObject.activeSelf);
        Do("click Level4");
        // Level 4 is above the three unlocked levels, so the click leaves level 2 current and Next
        // is disabled.
        Assert.Equal(2, PlayerPrefs.GetInt(Constant._CurrentLevel));
        Assert.False(Enabled("Next"));
    }

    [Fact]
    public void PagesFollowTheArrowsAndOpenOnTheSecondPastFiveLevels()
    {
        Open(2);
        // Page1 opens by default. Right moves to Page2 and is then disabled, as there is no
        // further page.
        Assert.True(Shown("Page1") && !Shown("Page2"));
        Do("click Right");
        Assert.True(Shown("Page2") && !Shown("Page1"));
        Assert.False(Enabled("Right"));
        PlayerPrefs.SetInt(Constant._LevelCompleted, 6);
        Open(2);
        // With six levels unlocked, the scene opens on the second page.
        Assert.True(Shown("Page2"));
    }

    [Fact]
    public void ARewardedVideoUnlocksTheNextLevelAtOnceUpToTen()
    {
        PlayerPrefs.SetInt(Constant._LevelCompleted, 9);
        Open(2);
        Do("click UnlockLevel");
        Assert.Equal(10, PlayerPrefs.GetInt(Constant._LevelCompleted));
        Do("click Right", "click Level10");
        Assert.Equal(10, PlayerPrefs.GetInt(Constant._CurrentLevel));
        Assert.True(Enabled("Next"));
        // A second unlock at ten leaves the value at ten.
        Do("click UnlockLevel");
        Assert.Equal(10, PlayerPrefs.GetInt(Constant._LevelCompleted));
    }

    [Fact]
    public void NextFillsTheLoadingBarAndOpensTheLevel()
    {
        Open(2);
        Do("click Next", "wait 4");
        Assert.Equal("LevelSelection", Host.CurrentScene);
        // After 4 s the scene is still level selection and the bar is half full, to three
        // decimals. By 5.1 s the level scene has loaded and a chartboost interstitial has been
        // printed.
        Assert.Equal(0.5f, Get("Bar").GetComponent<Image>().fillAmount, 3);
        Do("wait 1.1");
        Assert.Equal("Level1", Host.CurrentScene);
        Assert.True(Printed("ad: chartboost interstitial"));
    }

    [Fact]
    public void BackGoesToTheMainMenu()
    {
        Open(2);
        Do("click Back");
        Assert.Equal("MainMenu", Host.CurrentScene);
    }
}
