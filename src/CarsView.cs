/*
 * The car-select screen turns button clicks into ViewEvents sent through OnSendMessage to the
 * CarsViewPresenter it adds, and offers display methods for the presenter to call. Every text,
 * image and button is found by its child's name in the dictionaries ViewMono builds, so each name
 * used here must exist under the view. The sign-in countdown is a coroutine that reads signTime,
 * which only ShowSign sets; before ShowSign the countdown shows a blank text, since the default
 * time is long past.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Car select: the shown car's info and stats, the coins, the daily bonus and the sign-in panel
/// </summary>
public class CarsView : ViewMono
{
    //  The garage models, one child per car
    public Transform CarPos;

    public DailyBonus bonus = new DailyBonus();

    /// <summary>
    /// Last sign-in time from ShowSign; the countdown ends 24 hours after it.
    /// </summary>
    private DateTime signTime;

    protected override void Awake()
    {
        // The base fills the dictionaries and wires clicks to HandButton, so they are ready before
        // the presenter is added.
        base.Awake();
        gameObject.AddComponent<CarsViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnBack":
                OnSendMessage(ViewEvent.Back, null);
                break;
            case "btnNext":
                OnSendMessage(ViewEvent.Next, null);
                break;
            case "btnPreCar":
                OnSendMessage(ViewEvent.PreCar, null);
                break;
            case "btnNextCar":
                OnSendMessage(ViewEvent.NextCar, null);
                break;
            case "btnBuyCar":
                OnSendMessage(ViewEvent.BuyCar, null);
                break;
            case "btnFreeCoins":
                OnSendMessage(ViewEvent.FreeCoins, null);
                break;
            case "btnShop":
                OnSendMessage(ViewEvent.OpenShop, null);
                break;
            case "btnBonus":
                OnSendMessage(ViewEvent.Bonus, null);
                break;
            case "btnShowSign":
                OnSendMessage(ViewEvent.ShowSign, null);
                break;
            // Closing the sign-in panel is handled here alone; the presenter is not told.
            case "btnCloseSign":
                ImgDict["imgSign"].gameObject.SetActive(false);
                break;
            case "btnRate":
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share, null);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnAchievement":
                OnSendMessage(ViewEvent.Achievement, null);
                break;
            case "btnSet":
                OnSendMessage(ViewEvent.Set, null);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2, null);
                break;
            // For example, "btnUpgrade2" gives Substring(10) = "2", so Upgrade is sent with 2
            // (fuel), and "btnSign3" sends Sign with 3; the suffix must be digits for int.Parse,
            // and any other unmatched name sends nothing.
            default:
                //  btnUpgrade0..3 (speed, brake, fuel, acceleration) and btnSign1..6 (the day)
                if (btn.name.StartsWith("btnUpgrade"))
                    OnSendMessage(ViewEvent.Upgrade, int.Parse(btn.name.Substring(10)));
                else if (btn.name.StartsWith("btnSign"))
                    OnSendMessage(ViewEvent.Sign, int.Parse(btn.name.Substring(7)));
                break;
        }
        // Every click counts as handled, known name or not.
        return true;
    }

    /// <summary>
    /// Shows the garage model of car id and hides the others.
    /// </summary>
    public GameObject ShowCar(int id, bool next = true)
    {
        // Child order under CarPos must match car ids, and id must be below childCount or GetChild
        // fails.
        for (int i = 0; i < CarPos.childCount; i++)
        {
            CarPos.GetChild(i).gameObject.SetActive(i == id);
        }
        return CarPos.GetChild(id).gameObject;
    }

    public void UpdateInfo(Car car)
    {
        TextDict["txtCarName"].text = car.name;
        TextDict["txtCarClass"].text = car.carLevel.ToString();
        TextDict["txtPrice"].text = car.price.ToString();
        // One flag drives both the lock image and the buy button.
        Lock = car.Locked;
        UpdateTextCarInfo(car);
    }

    /// <summary>
    /// Each stat shows its value, its level and the cost of the next level.
    /// </summary>
    public void UpdateTextCarInfo(Car car)
    {
        // Indexes 0..3 match the btnUpgrade and text suffixes; the cost row is picked by car id,
        // so car 1 at speed level 2 shows upMaxSpeed[1][2] = 1200.
        ShowStat(0, car.CurrentMaxSpeed, car.SpeedLevel, GameData.upMaxSpeed[car.id]);
        ShowStat(1, car.CurrentBrake, car.BrakeLevel, GameData.upBrake[car.id]);
        ShowStat(2, car.CurrentFuel, car.FuelLevel, GameData.upFuel[car.id]);
        ShowStat(3, car.CurrentAcc, car.AccLevel, GameData.upAcc[car.id]);
    }

    private void ShowStat(int i, float value, int level, int[] costs)
    {
        TextDict["txtValue" + i].text = value.ToString();
        TextDict["txtLevel" + i].text = level.ToString();
        //  Upgrades stop at level 4
        TextDict["txtCost" + i].text = level < 4 ? costs[level].ToString() : "MAX";
    }

    public void UpdatePlayerCoin(int coins)
    {
        TextDict["txtCoins"].text = coins.ToString();
    }

    //  A locked car shows the lock and the buy button
    public bool Lock
    {
        set
        {
            ImgDict["imgLock"].gameObject.SetActive(value);
            ButtonDict["btnBuyCar"].gameObject.SetActive(value);
        }
    }

    /// <summary>
    /// Shows the sign-in panel: the days claimed, and the next day's button only when canSign.
    /// </summary>
    public void ShowSign(int signDay, bool canSign, DateTime signTime)
    {
        this.signTime = signTime;
        ImgDict["imgSign"].gameObject.SetActive(true);
        // With signDay 2 and canSign true, days 1 and 2 show as signed and only btnSign3 appears;
        // with signDay 6 no button shows, as day 7 is outside the loop.
        for (int day = 1; day <= 6; day++)
        {
            ImgDict["imgSigned" + day].gameObject.SetActive(day <= signDay);
            ButtonDict["btnSign" + day].gameObject.SetActive(canSign && day == signDay + 1);
        }
    }

    public void StartUpdateSignTime()
    {
        // Stops any earlier countdown so only one runs, but also stops every other coroutine on
        // this behaviour.
        StopAllCoroutines();
        StartCoroutine(UpdateSignTime());
    }

    //  Counts down to 24 hours after the last sign-in
    private IEnumerator UpdateSignTime()
    {
        while (true)
        {
            // Signed at 10:00 and now 15:30 the same day, this leaves 18:30:00; once it reaches
            // zero the text goes blank.
            TimeSpan left = signTime.AddHours(24) - DateTime.Now;
            TextDict["txtSignTime"].text = left > TimeSpan.Zero ? left.ToString(@"hh\:mm\:ss") : "";
            // Refreshes once a second; the loop ends only when the coroutine is stopped.
            yield return new WaitForSeconds(1);
        }
    }
}
