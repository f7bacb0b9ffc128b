using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class RaceTests
{
    [Fact]
    public void RaceStartsWithTheCurrentCarAndAFullTank()
    {
        Start();
        // Buying the Jeep and one engine upgrade give the 110 max speed checked below.
        Do("btnPlay", "btnBuyCar", "btnUpgrade0", "btnBack");
        MapManager.Instance.mapList[1].MaxDistance = 77;
        var screen = Race(1);
        Assert.Contains("scene 1", screen);
        Assert.Contains("> Jeep(Clone) drives: max speed 110, engine 20, brake 30", screen);
        Assert.Equal("0", Text(screen, "txtCoins"));
        Assert.Equal("0", Text(screen, "txtDistance"));
        Assert.Equal("77", Text(screen, "txtMaxDistance"));
        Assert.Contains(" imgFullTime btnGas", screen);
        // The Jeep's tank holds 30 s of fuel.
        Assert.Equal(30, GameMgr.Instance.fullMax);
        Assert.Equal(0, PlayerCar.transform.position.z);
    }

    [Fact]
    public void GasDrivesOnAndSpendsFuelAndTheBrakeStops()
    {
        Start();
        Race();
        var driving = Do("press btnGas", "wait 5");
        Assert.InRange(Number(driving, "txtDistance"), 30, 80);
        // After 5 s of the 30 s tank, the gauge shows 25/30 ≈ 0.83.
        Assert.Contains("imgFullTime(fill 0.83)", driving);
        // Four seconds of braking bring the car to a full stop, so the distance stops changing.
        Do("release btnGas", "press btnBrake", "wait 4");
        Assert.Equal(0, PlayerCar.CurrentSpeed);
        var stopped = Number(Do("wait 0.1"), "txtDistance");
        Assert.Equal(stopped, Number(Do("wait 1"), "txtDistance"));
    }

    [Fact]
    public void CoinsCountAndLeaveAFireAndCheckpointsRefillOnce()
    {
        Start();
        Race();
        var coins = Do("press btnGas", "wait 7");
        int count = Number(coins, "txtCoins");
        Assert.InRange(count, 4, 6);
        Assert.Contains("> sound: coin", coins);
        var fires = Object.FindObjectsOfType<Transform>().Where(t => t.name == "Fire(Clone)").Select(t => t.position.z);
        // Coins lie every 25 units, and each one taken leaves a Fire at its spot, so n coins give
        // fires at 25, 50, … 25n.
        Assert.Equal(Enumerable.Range(1, count).Select(i => 25f * i), fires.OrderBy(z => z));
        Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => t.name == "Coin" && t.position.z <= 25 * count);

        Do("release btnGas", "wait 10");
        // About 17 s of the 30 s tank have been used, so less than 20 remains.
        Assert.True(GameMgr.Instance.fullTime < 20);
        // Passing the checkpoint near z 499 refills the tank to fullMax.
        PlayerCar.transform.position = new Vector3(0, 0, 499);
        Do("wait 0.02");
        Assert.Equal(GameMgr.Instance.fullMax, GameMgr.Instance.fullTime, 0.2f);
        Do("wait 10");
        // Crossing the same checkpoint a second time gives no refill.
        PlayerCar.transform.position = new Vector3(0, 0, 480);
        Do("wait 0.02");
        PlayerCar.transform.position = new Vector3(0, 0, 499);
        Do("wait 0.02");
        Assert.True(GameMgr.Instance.fullTime < 20);
    }

    [Fact]
    public void RunningOutOfFuelEndsTheRaceAndPaysTheCoins()
    {
        Start();
        Race();
        var hud = Do("press btnGas", "wait 3", "release btnGas", "press btnBrake", "wait 3");
        string over = "";
        float waited = 6;
        // Poll in 0.1 s steps until the game-over interstitial is logged.
        for (; !over.Contains("platform: interstitial ad (game over)"); waited += 0.1f)
            over = Do("wait 0.1");
        // Counted from the two 3 s waits above, the Jeep's 30 s tank lasts 30 s.
        Assert.InRange(waited, 29.8f, 30.3f);
        Assert.Null(Panel(over, "GameView"));
        // At game over, input is switched off and the brake is held fully on.
        Assert.False(InputSystem.inputSystem.enabled);
        Assert.Equal(1, GameMgr.Instance.playerCarControll.brakeInput);
        // OverView only appears 0.2 s after the game over.
        Assert.Null(Panel(over, "OverView"));
        var shown = Do("wait 0.2");
        Assert.Equal(Text(hud, "txtCoins"), Text(shown, "txtCoins"));
        Assert.Equal(Text(hud, "txtDistance"), Text(shown, "txtMaxDis"));
        Assert.Contains("imgRate btnClose btnRate2", shown);
        // The race's coins are added to the starting 1000.
        Assert.Equal(1000 + Number(hud, "txtCoins"), PlayerManager.Instance.player.Coins);
        // Race() without an index runs map 0, and the run's distance becomes its best.
        Assert.Equal(Number(hud, "txtDistance"), MapManager.Instance.mapList[0].MaxDistance);
    }

    [Fact]
    public void OverturningCountsDownThenEndsTheRace()
    {
        Start();
        Race();
        // Overturning starts a countdown from 3 that drops by one each second.
        Assert.Equal("3", Text(Do("roll"), "txtCountDown"));
        Assert.Equal("2", Text(Do("wait 1"), "txtCountDown"));
        Assert.Equal("1", Text(Do("wait 1"), "txtCountDown"));
        // The over screen is showing 2.7 s after the roll.
        Assert.NotNull(Panel(Do("wait 0.5", "wait 0.2"), "OverView"));
    }

    [Fact]
    public void PauseStopsTimeAndSoundAndItsButtonsWork()
    {
        Start();
        Race();
        // GameView closes at once, while PauseView appears 0.2 s later.
        Assert.Null(Panel(Do("btnPause"), "GameView"));
        var paused = Do("wait 0.2");
        Assert.StartsWith("PauseView: imgPause btnResume", Panel(paused, "PauseView"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(SoundManager.Instance.musicAudioCSource.enabled);
        var fuel = GameMgr.Instance.fullTime;
        var distance = PlayerCar.transform.position.z;
        // While paused, a second of waiting changes neither fuel nor position.
        Do("wait 1");
        Assert.Equal(fuel, GameMgr.Instance.fullTime);
        Assert.Equal(distance, PlayerCar.transform.position.z);

        Assert.Contains("imgSet musicSlider=1 soundSlider=1 btnCloseSet", Do("btnShowSet"));
        Do("musicSlider 0.5", "btnCloseSet");
        Assert.Equal(0.5f, SetManager.Instance.MusicVolume);
        Assert.DoesNotContain("imgSound", Do("btnSound"));
        Assert.True(SetManager.Instance.SoundMute);
        Assert.Contains("imgBlur", Do("btnBlur"));
        Assert.True(SetManager.Instance.Blur);
        Assert.Contains("platform: achievements, score 0", Do("btnRank"));
        Assert.Contains("platform: leaderboard 1, score 0", Do("btnLevel"));
        Assert.Contains("platform: store page com.real.moto.racer.actions", Do("btnGame2"));
        // Unmute again so that resuming plays the music at the new 0.5 volume.
        Do("btnSound");

        var resumed = Do("btnResume");
        Assert.NotNull(Panel(resumed, "GameView"));
        Assert.Contains("> sound: BGM0 (volume 0.5)", resumed);
        Assert.Equal(1, Time.timeScale);

        // Restart shows loading and an interstitial, then reloads scene 0 a second later.
        var restart = Do("btnPause", "wait 0.2", "btnRestart");
        Assert.Contains("imgLoading", restart);
        Assert.Contains("ads: AdMob interstitial", restart);
        var again = Do("wait 1");
        Assert.Contains("scene 0", again);
        Assert.Equal("0", Text(again, "txtDistance"));

        var menu = Do("btnPause", "wait 0.2", "btnMenu");
        Assert.Contains("scene Garage", menu);
        Assert.NotNull(Panel(menu, "CarsView"));
    }

    [Fact]
    public void OverScreenButtonsWork()
    {
        Start();
        // The stored best of 250 is the score sent to achievements and the leaderboard.
        MapManager.Instance.mapList[0].MaxDistance = 250;
        Race();
        Do("roll", "wait 3");
        Assert.Contains("platform: achievements, score 250", Do("btnRank"));
        Assert.Contains("platform: leaderboard 1, score 250", Do("btnLevel"));
        Assert.Contains("platform: rate page", Do("btnRate"));
        Assert.Contains("platform: rate page", Do("btnRate2"));
        Assert.Contains("platform: share", Do("btnShare"));
        Assert.Contains("platform: store page com.drift", Do("btnGame1"));
        Assert.DoesNotContain("imgRate", Do("btnClose"));
        Assert.NotNull(Panel(Do("btnRestart"), "GameView"));
        Do("roll", "wait 3");
        Assert.NotNull(Panel(Do("btnMenu"), "CarsView"));
    }

    [Fact]
    public void DistanceShowsOnlyNewMaximaAndTheBestIsKeptWhenBeaten()
    {
        Start();
        MapManager.Instance.mapList[0].MaxDistance = 40;
        Race();
        PlayerCar.transform.position = new Vector3(0, 0, 30);
        Assert.Equal("30", Text(Do("wait 0.2"), "txtDistance"));
        PlayerCar.transform.position = new Vector3(0, 0, 10);
        // The HUD distance only rises, so moving back keeps showing 30.
        Assert.Equal("30", Text(Do("wait 0.2"), "txtDistance"));
        // A run of 30 does not beat the stored 40, so the over screen shows 40.
        Assert.Equal("40", Text(Do("roll", "wait 3"), "txtMaxDis"));

        Do("btnRestart");
        PlayerCar.transform.position = new Vector3(0, 0, 60);
        Assert.Equal("60", Text(Do("wait 0.2", "roll", "wait 3"), "txtMaxDis"));
    }

    [Fact]
    public void RatePromptShowsOnTheFirstTwoGameOvers()
    {
        Start();
        Race();
        Assert.Contains("imgRate", Do("roll", "wait 3"));
        Assert.Contains("imgRate", Do("btnRestart", "roll", "wait 3"));
        // The rate prompt shows only on the first two game overs.
        Assert.DoesNotContain("imgRate", Do("btnRestart", "roll", "wait 3"));
    }
}
