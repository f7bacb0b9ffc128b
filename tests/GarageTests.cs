using System;
using Xunit;
using static Game;

public class GarageTests
{
    [Fact]
    public void StartShowsTheMenuAndPlaysTheMusic()
    {
        var screen = Start();
        Assert.Contains("MenuView: btnPlay", screen);
        Assert.Contains("> sound: BGM0", screen);
    }

    [Fact]
    public void MenuOpensCarSelectSharingExitAndStorePages()
    {
        Start();
        Assert.Contains("platform: store page com.real.moto.racer.actions", Do("btnGame2"));
        var more = Do("btnMore");
        Assert.Equal("ShareView: btnGame1 btnGame2 btnClose", Panel(more, "ShareView"));
        Assert.Contains("platform: store page com.drift.car.city.racing.traffic.action", Do("btnGame1"));
        Assert.Null(Panel(Do("btnClose"), "ShareView"));
        var exit = Do("btnExit");
        Assert.Contains("platform: exit", exit);
        // The exit dialog appears 0.2 s after btnExit, although the exit call is logged at once.
        Assert.Contains("btnYes btnNo", Panel(Do("wait 0.2"), "ShareView"));
        Assert.Null(Panel(Do("btnNo"), "ShareView"));
        // The dialog has to be reopened, with the same 0.2 s wait, before btnYes can be pressed.
        Do("btnExit", "wait 0.2");
        Assert.Contains("Application.Quit", Do("btnYes"));

        var cars = Do("btnPlay");
        Assert.Null(Panel(cars, "MenuView"));
        // A fresh game starts with 1000 coins and the Jeep selected.
        Assert.Equal("1000", Text(cars, "txtCoins"));
        Assert.Equal("Jeep", Text(cars, "txtCarName"));
    }

    [Fact]
    public void CarSelectGoesRoundAllCarsAndBack()
    {
        Start();
        Do("btnPlay");
        // The cycle is Jeep, Buggy, Pickup, Monster, and then it wraps back to Jeep in both
        // directions.
        Assert.Equal("Buggy", Text(Do("btnNextCar"), "txtCarName"));
        Assert.Equal("Pickup", Text(Do("btnNextCar"), "txtCarName"));
        var monster = Do("btnNextCar");
        Assert.Equal("Monster", Text(monster, "txtCarName"));
        Assert.Equal("S", Text(monster, "txtCarClass"));
        Assert.Equal("20000", Text(monster, "txtPrice"));
        Assert.Equal("160", Text(monster, "txtValue0"));
        // The Monster starts locked, so the lock and buy button appear next to each other.
        Assert.Contains(" imgLock btnBuyCar ", monster);
        Assert.Equal("Jeep", Text(Do("btnNextCar"), "txtCarName"));
        Assert.Equal("Monster", Text(Do("btnPreCar"), "txtCarName"));
        Assert.Contains("platform: rate page com.offroad.racing.challenge.action", Do("btnRate"));
        Assert.Contains("platform: share com.offroad.racing.challenge.action", Do("btnShare"));
        Assert.Contains("MenuView: btnPlay", Do("btnBack"));
    }

    [Fact]
    public void BuyingSpendsThePriceOrSendsToTheShop()
    {
        Start();
        Do("btnPlay", "btnNextCar");
        var poor = Do("btnBuyCar");
        // Failing to buy also opens the shop.
        Assert.Contains("txtTip=NOT Enough Coins", poor);
        Assert.NotNull(Panel(poor, "ShopView"));

        // Back returns from the shop to car select, and btnPreCar moves from the Buggy to the
        // Jeep.
        Do("btnBack", "btnPreCar");
        var bought = Do("btnBuyCar");
        Assert.Contains("txtTip=Unlock Success", bought);
        Assert.DoesNotContain("imgLock", Panel(bought, "CarsView"));
        // The Jeep costs nothing, so the coins stay at 1000.
        Assert.Equal("1000", Text(bought, "txtCoins"));
    }

    [Fact]
    public void UpgradesRaiseTheLevelForCoinsUpToLevelFour()
    {
        Start();
        Do("btnPlay");
        // A car that is still locked cannot be upgraded.
        Assert.Contains("txtTip=Locked", Do("btnUpgrade0"));
        // Four free-coin videos at 500 each bring the coins to 3000. The first upgrade costs 200
        // (3000 to 2800), and the next three use up the remaining 2800.
        Do("btnBuyCar", "btnFreeCoins", "btnFreeCoins", "btnFreeCoins", "btnFreeCoins");
        var first = Do("btnUpgrade0");
        Assert.Equal("1", Text(first, "txtLevel0"));
        // One engine level raises value0 from 100 to 110.
        Assert.Equal("110", Text(first, "txtValue0"));
        Assert.Equal("2800", Text(first, "txtCoins"));
        var top = Do("btnUpgrade0", "btnUpgrade0", "btnUpgrade0");
        Assert.Equal("4", Text(top, "txtLevel0"));
        Assert.Equal("MAX", Text(top, "txtCost0"));
        Assert.Equal("0", Text(top, "txtCoins"));
        // Level 4 is the cap, and another press only shows a tip.
        Assert.Contains("txtTip=Highest Level", Do("btnUpgrade0"));

        var poor = Do("btnUpgrade1");
        Assert.Contains("txtTip=NOT Enough Coins", poor);
        // A refused upgrade leaves the level unchanged and sends the player to the shop.
        Assert.Equal(0, CarManager.Instance.currentCar.BrakeLevel);
        Assert.NotNull(Panel(poor, "ShopView"));
    }

    [Fact]
    public void FreeCoinsPayAfterTheRewardedVideo()
    {
        Start();
        var screen = Do("btnPlay", "btnFreeCoins");
        Assert.Contains("platform: rewarded video", screen);
        Assert.Equal("1500", Text(screen, "txtCoins"));
    }

    [Fact]
    public void ShopTurnsTicketsIntoCoinsWhileTheyLast()
    {
        Start();
        Do("btnPlay");
        Assert.Equal("1000", Text(Do("btnShop"), "txtPlayerCoins"));
        var one = Do("btnShopItem0");
        Assert.Contains("txtTip=Get Coins 500", one);
        Assert.Equal("1500", Text(one, "txtPlayerCoins"));
        var five = Do("btnShopItem4");
        // Item 4 costs more than the 4 tickets left after item 0, so nothing is spent.
        Assert.Contains("txtTip=NOT Enough Tickets", five);
        Assert.Equal("1500", Text(five, "txtPlayerCoins"));
        Assert.Equal(4, PlayerManager.Instance.player.Tickets);
        Assert.NotNull(Panel(Do("btnBack"), "CarsView"));
        // The ticket button on map select also opens the shop.
        Assert.NotNull(Panel(Do("btnNext", "btnGetTicket"), "ShopView"));
    }

    [Fact]
    public void BonusPaysOnceADay()
    {
        Start();
        int coins = Number(Do("btnPlay", "btnBonus"), "txtCoins");
        // The bonus is exactly one of these four amounts.
        Assert.Contains(coins - 1000, new[] { 500, 1000, 2000, 5000 });
        // A second claim on the same day pays nothing.
        Assert.Equal(coins, Number(Do("wait 2", "btnBonus"), "txtCoins"));
    }

    [Fact]
    public void SignInPaysTheDayAndCountsDownToTheNext()
    {
        Start();
        var panel = Do("btnPlay", "btnShowSign");
        Assert.Contains("imgSign btnSign1 txtSignTime= btnCloseSign", panel);
        var signed = Do("btnSign1", "wait 1");
        // Signing day 1 pays 2000 (1000 to 3000), and the countdown to the next sign-in starts
        // from 24 h.
        Assert.Equal("3000", Text(signed, "txtCoins"));
        Assert.Contains("imgSign imgSigned1 txtSignTime=23:59:5", signed);
        // After signing, no sign button is left on the car screen.
        Assert.DoesNotContain(" btnSign", Panel(signed, "CarsView"));
        Assert.DoesNotContain("imgSign", Do("btnCloseSign"));
    }

    [Fact]
    public void NextSignInOpensTwentyFourHoursAfterTheLast()
    {
        Start();
        Do("btnPlay");
        Assert.Contains("btnSign2", SignedAt(DateTime.Now.AddHours(-24).AddMinutes(-1)));
        Assert.Contains("btnSign2", SignedAt(DateTime.Now.AddHours(-25).AddMinutes(1)));
        Assert.Contains("btnSign2", SignedAt(DateTime.Now.AddDays(-2).AddHours(1)));
        var recent = DateTime.Now.AddHours(-23).AddMinutes(-1);
        // The closed case is only asserted when 23 h ago falls in the current month.
        if (recent.Month == DateTime.Now.Month)
            Assert.DoesNotContain("btnSign2", SignedAt(recent));
    }

    static string SignedAt(DateTime time)
    {
        var player = PlayerManager.Instance.player;
        // With day 1 recorded as signed, the next button to appear is btnSign2.
        player.SignDay = 1;
        player.Year = time.Year;
        player.Month = time.Month;
        player.Day = time.Day;
        player.Hour = time.Hour;
        player.Minute = time.Minute;
        player.Second = time.Second;
        return Do("btnShowSign");
    }

    [Fact]
    public void SettingsMuteAndSetTheVolumes()
    {
        Start();
        var set = Do("btnPlay", "btnSet");
        Assert.Contains("imgSet btnSound imgSound musicSlider=1 soundSlider=1 btnCloseSet", set);
        Assert.DoesNotContain("imgSound", Do("btnSound"));
        Assert.True(SoundManager.Instance.musicAudioCSource.mute);
        Assert.Contains("imgSound", Do("btnSound"));
        Assert.False(SoundManager.Instance.musicAudioCSource.mute);
        Do("musicSlider 0.4", "soundSlider 0.3");
        Assert.Equal(0.4f, SoundManager.Instance.musicAudioCSource.volume);
        Assert.Equal(0.3f, SoundManager.Instance.btnAudioSource.volume);
        Assert.Null(Panel(Do("btnCloseSet"), "SetView"));
        Assert.Contains("musicSlider=0.4 soundSlider=0.3", Do("btnSet"));
        // Button taps then play at the sound slider's volume.
        Assert.Contains("(volume 0.3)", Do("btnCloseSet", "btnNextCar"));
    }

    [Fact]
    public void MapSelectChoosesTheMapAndLoadsItsRace()
    {
        Start();
        // This is set before map select opens, so txtDistance1 shows it.
        MapManager.Instance.mapList[1].MaxDistance = 321;
        var maps = Do("btnPlay", "btnNext");
        Assert.Null(Panel(maps, "CarsView"));
        Assert.Equal("321", Text(maps, "txtDistance1"));
        var chosen = Do("btnMap2", "wait 0.3");
        // Choosing map 2 slides the background to x 400 within 0.3 s.
        Assert.Contains("imgMapbg(x 400)", chosen);
        Assert.Contains("sound: TapList", chosen);
        Assert.NotNull(Panel(Do("btnBack"), "CarsView"));
        var loading = Do("btnNext", "btnPlay");
        Assert.Contains("imgLoading", loading);
        // The loading screen keeps the Garage scene for 0.9 s. Map index 2 is then loaded as scene
        // 2.
        Assert.Contains("scene Garage", Do("wait 0.9"));
        Assert.Contains("scene 2", Do("wait 0.1"));
    }

    [Fact]
    public void PromotionShowsOnTheFirstThreeMapSelects()
    {
        Start();
        Do("btnPlay");
        for (int i = 0; i < 3; i++)
        {
            var shown = Panel(Do("btnNext"), "PopularizeView");
            // The backreference requires the icon and the ad image to name the same game.
            Assert.Matches(@"imgIcon\(iconGame(\d)\) imgXc\(adGame\1\) btnGame3 btnClose", shown);
            if (i == 0)
                Assert.Contains("platform: store page com.", Do("btnGame3"));
            Assert.Null(Panel(Do("btnClose"), "PopularizeView"));
            Do("btnBack");
        }
        // On the fourth visit the promotion no longer shows.
        Assert.Null(Panel(Do("btnNext"), "PopularizeView"));
    }
}
