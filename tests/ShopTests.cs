/*
 * Exercises the vehicle shop in scene 3. The arrows step through three vehicles, Next is enabled
 * only on an owned vehicle, and buying or a rewarded video changes the saved cash, which reads as
 * 520 when unset.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    [Fact]
    public void ArrowsBrowseTheFirstThreeVehicles()
    {
        Open(3);
        Assert.False(Enabled("Left"));
        Do("click Right");
        // The second vehicle is not owned, so Buy2 shows and Next is disabled. On the third
        // vehicle Right is disabled.
        Assert.True(Shown("PatrolBike") && Shown("Buy2") && !Shown("PoliceBike"));
        Assert.False(Enabled("Next"));
        Do("click Right");
        Assert.False(Enabled("Right"));
        Do("click Left", "click Left");
        Assert.True(Shown("PoliceBike") && Enabled("Next"));
        // The first vehicle is owned from the start, with its saved flag at 1.
        Assert.Equal(1, PlayerPrefs.GetInt(Constant._Weapon));
    }

    [Fact]
    public void BuyingTakesThePriceAndAnExactBalanceIsEnough()
    {
        PlayerPrefs.SetFloat(Constant._Cash, 10000);
        Open(3);
        Do("click Right", "click Buy2");
        // 10000 buys the second vehicle and leaves exactly 0, so a balance equal to the price is
        // accepted. The owned flag is saved and the cash label reads "0".
        Assert.Equal(0, Cash);
        Assert.Equal(1, PlayerPrefs.GetInt(Constant._Weapon2));
        Assert.True(Enabled("Next"));
        Assert.False(Shown("Buy2"));
        Assert.Equal("0", Get("Cash").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void ShortOfCashOpensTheShopPanelAndCrossClosesIt()
    {
        Open(3);
        Do("click Right", "click Right", "click Buy3");
        Assert.True(Shown("ShopPanel"));
        // The default 520 is short of the third vehicle, so the shop panel opens and neither cash
        // nor ownership changes.
        Assert.Equal(520, Cash);
        Assert.Equal(0, PlayerPrefs.GetInt(Constant._Weapon3));
        Do("click Cross");
        Assert.False(Shown("ShopPanel"));
    }

    [Fact]
    public void FreeCashPaysOnlyForAVideoWatchedToTheEnd()
    {
        Open(3);
        Do("click FreeCash");
        // A finished video adds 500 (520 to 1020), while a skipped one adds nothing.
        Assert.Equal(1020, Cash);
        Ads.AdNetworks.NextVideoResult = Ads.VideoResult.Skipped;
        Do("click FreeCash");
        Assert.Equal(1020, Cash);
    }

    [Fact]
    public void ALeftShopPaysNothingForAVideoWatchedElsewhere()
    {
        PlayerPrefs.SetFloat(Constant._Cash, 1000);
        Open(3);
        Do("click Back");
        Assert.Equal("MainMenu", Host.CurrentScene);
        Host.LoadScene(2);
        // After leaving the shop, a rewarded video in level selection only unlocks level 2, and
        // cash stays at 1000.
        Do("wait 0.1", "click UnlockLevel");
        Assert.Equal(1000, Cash);
        Assert.Equal(2, PlayerPrefs.GetInt(Constant._LevelCompleted));
    }

    [Fact]
    public void NextGoesToThePromotion()
    {
        Open(3);
        Do("click Next");
        Assert.Equal("GamePromotion", Host.CurrentScene);
    }
}
