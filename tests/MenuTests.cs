/*
 * Covers the splash, main menu and promotion scenes: timed scene changes, the AudioManager that
 * survives scene loads, the link and store buttons, and the exit and privacy panels opened by
 * buttons or the Escape key. Scene changes are read from Host.CurrentScene, and opened URLs and
 * ads from the printed lines.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashLeadsToTheMainMenuAfterASecondWithMusicPlaying()
    {
        Host.LoadScene(0);
        // The splash moves to the main menu between 0.9 and 1.1 s, and by then the music source is
        // playing.
        Do("wait 0.9");
        Assert.Equal("Splash", Host.CurrentScene);
        Do("wait 0.2");
        Assert.Equal("MainMenu", Host.CurrentScene);
        Assert.True(AudioManager._Instance.adSource[1].isPlaying);
    }

    [Fact]
    public void AudioManagerIsKeptAcrossScenesAndALaterCopyRemovesItself()
    {
        Open(1);
        AudioManager first = AudioManager._Instance;
        Host.LoadScene(0);
        Host.Frame();
        // Reloading the splash keeps the same AudioManager instance. Host.Screen lists exactly one
        // object of that name.
        Assert.Same(first, AudioManager._Instance);
        Assert.Single(Host.Screen().Split('\n'), line => line == "AudioManager");
    }

    [Fact]
    public void PlayMoreAndRateButtons()
    {
        Open(1);
        Do("click More", "click Rate");
        Assert.True(Printed("open URL: " + UserPreferences.moreAppsLink));
        Assert.True(Printed("open URL: " + UserPreferences.rateUsLink));
        Do("click Play");
        // Play prints an admob interstitial and opens bike selection.
        Assert.True(Printed("ad: admob interstitial"));
        Assert.Equal("BikeSelection", Host.CurrentScene);
    }

    [Fact]
    public void ExitPanelOpensOnceByButtonOrBackKeyAndYesQuits()
    {
        Open(1);
        // Escape while the exit panel is open does not show another ad, so the count stays one.
        // After No, Escape alone reopens the panel and adds a second ad.
        Do("click Exit", "key Escape");
        Assert.True(Shown("ExitPanel"));
        Assert.Equal(1, Count("ad: unity interstitial"));
        Do("click No");
        Assert.False(Shown("ExitPanel"));
        Do("key Escape");
        Assert.Equal(2, Count("ad: unity interstitial"));
        Do("click Yes");
        Assert.True(Host.HasQuit);
    }

    [Fact]
    public void PrivacyPanelHoldsTheBackKeyUntilAccepted()
    {
        Open(1);
        // While the privacy panel is open, Escape opens no exit panel. Once Accept closes it,
        // Escape opens the exit panel.
        Do("click Privacy", "key Escape");
        Assert.False(Shown("ExitPanel"));
        Do("click Accept", "key Escape");
        Assert.False(Shown("PrivacyPanel"));
        Assert.True(Shown("ExitPanel"));
    }

    [Fact]
    public void PromotionPlayOpensTheStoreThenLevelSelectionAndLaterGoesAtOnce()
    {
        Open(4);
        // Play prints a store URL and moves to level selection after 0.3 s. Later moves there at
        // once.
        Do("click Play");
        Assert.Contains(Host.Lines, l => l.StartsWith("open URL: "));
        Assert.Equal("GamePromotion", Host.CurrentScene);
        Do("wait 0.3");
        Assert.Equal("LevelSelection", Host.CurrentScene);
        Open(4);
        Do("click Later");
        Assert.Equal("LevelSelection", Host.CurrentScene);
    }
}
