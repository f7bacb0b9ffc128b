// Stand-in for the publisher's platform SDK (interstitial and rewarded ads, store pages, rating,
// sharing, leaderboards, exit): each call logs what the platform would show. The rewarded video
// ends at once and calls the GameInterface that SetInterface registered.
using UnityEngine;

public static class GameManager
{
    static string package;

    static void Show(string what) { Debug.Log("platform: " + what); }

    public static void SetPackage(string name) { package = name; }
    public static void GameStart() { Show("interstitial ad (game start)"); }
    public static void GamePause() { Show("interstitial ad (pause)"); }
    public static void GameOver() { Show("interstitial ad (game over)"); }
    public static void LoadGame() { Show("interstitial ad (loading)"); }
    public static void ExitMenu() { Show("interstitial ad (leaving the race)"); }
    public static void ExitGame() { Show("exit"); }
    public static void OpenDownload(string name) { Show("store page " + name); }
    public static void RateGame() { Show("rate page " + package); }
    public static void ShareOther() { Show("share " + package); }
    public static void ShowAchievementsRequested(int score) { Show("achievements, score " + score); }
    public static void ShowLeaderboardsRequested(int score, int board) { Show("leaderboard " + board + ", score " + score); }

    public static void GetFreeCoint()
    {
        Show("rewarded video");
        GameInterface.registered.OnRewardedVideoFinished();
    }
}

/// <summary>The SDK's callback class: the game registers one and hears when a reward is earned.</summary>
public abstract class GameInterface
{
    internal static GameInterface registered;

    public void SetInterface(GameInterface gameInterface) { registered = gameInterface; }

    public abstract void OnRewardedVideoFinished();
}
