using System;
using PreviewLabs;

/// <summary>
/// The daily bonus: once a day, a random coin prize
/// </summary>
public class DailyBonus
{
    public const string INT_BONUSDAY = "INT_BONUSDAY";

    private static readonly int[] prizes = { 500, 1000, 2000, 5000 };

    //  Today as a number such as 2026348 (year and day of the year)
    private int Today
    {
        get { return DateTime.Now.Year * 1000 + DateTime.Now.DayOfYear; }
    }

    public bool IsOK
    {
        get { return PlayerPrefs.GetInt(INT_BONUSDAY, 0) != Today; }
    }

    public void StartBonusGame()
    {
        PlayerPrefs.SetInt(INT_BONUSDAY, Today);
        int coins = prizes[UnityEngine.Random.Range(0, prizes.Length)];
        PlayerManager.Instance.AddCoins(coins);
        ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
        ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Bonus " + coins + " Coins");
    }
}
