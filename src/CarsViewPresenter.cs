/*
 * Presents the car selection screen. It shows the current car and the player's coins, and turns
 * view button events into navigation, car browsing, buying, stat upgrades and the daily sign-in
 * reward. All state lives in the CarManager, PlayerManager and GameMgr singletons: this presenter
 * reads and changes them, then pushes the result into its CarsView. Buying and each upgrade check
 * the car's lock, its level and the player's coins before changing anything, and report the
 * outcome through TipViewPresenter. The sign-in flow keeps the last claim time as six integer
 * fields on the player and compares them with the clock in CheckTime.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;


public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter, CarsView>
{
    public int carid;

    public CarsViewPresenter()
    {
        
    }

    /// <summary>
    /// Showing the panel also sets the game state to car selection and refreshes the car and coin
    /// display. It switches the background music only when a clip other than BGM0 is playing, so
    /// reopening the screen does not restart the track.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.CARSSELECT;
        ShowCurrCar();
        UpdateCoin();
        if (SoundManager.Instance != null && SoundManager.Instance.musicAudioCSource.clip.name != "BGM0")
        {
            SoundManager.Instance.PlayBGM("BGM0");
        }
        // With menuBack true, MenuViewPresenter.ShowPanel shows the menu itself instead of handing
        // straight back to this screen.
        GameMgr.Instance.menuBack = true;
    }

    /// <summary>
    /// Receives every button event from CarsView through the OnSendMessage subscription made in
    /// InitPanel. Rank and Achievement do nothing here, and events not listed are ignored.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Back:
                HidePanel();
                ViewPresenterMono<MenuViewPresenter, MenuView>.Instance.ShowPanel();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Next:
                // ShowSelectGameScene calls MapViewPresenter.ShowPanel, which hides this panel.
                // The promotion panel then opens on top, at most three times as
                // PopularizeViewPresenter counts.
                ViewPresenterMono<MapViewPresenter, MapView>.Instance.ShowSelectGameScene();
                SoundManager.Instance.PlayAudio("TapOK");
                ViewPresenterMono<PopularizeViewPresenter, PopularizeView>.Instance.ShowPanel();
                break;
            case ViewEvent.PreCar:
                ShowPreCar();
                SoundManager.Instance.PlayAudio("TapLightly");
                break;
            case ViewEvent.NextCar:
                ShowNextCar();
                SoundManager.Instance.PlayAudio("TapLightly");
                break;
            case ViewEvent.BuyCar:
                BuyCar();
                break;
            case ViewEvent.FreeCoins:
                GameMgr.adGetType = AdGetType.Coins;
                GameManager.GetFreeCoint();
                break;
            case ViewEvent.OpenShop:
                ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel();
                break;
            case ViewEvent.Upgrade:
                // o must be a boxed int from 0 to 3. Any other number does nothing in Upgrade, and
                // a payload that is not an int throws InvalidCastException.
                Upgrade((int)o);
                break;
            case ViewEvent.Bonus:
                //每日签到Bonus时开始
                BonusStart();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.ShowSign:
                ShowSign();
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
            case ViewEvent.Rank:
                break;
            case ViewEvent.Achievement:
                break;
            case ViewEvent.Set:
                ViewPresenterMono<SetViewPresenter, SetView>.Instance.ShowSeting();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.drift.car.city.racing.traffic.action");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.real.moto.racer.actions");
                break;
            case ViewEvent.Sign:
                // o is the day index whose reward is paid. GetSignAward also advances SignDay and
                // records the claim time.
                GetSignAward((int)o);
                SoundManager.Instance.PlayAudio("click");
                break;
        }
    }

    #region 展示汽车，汽车key值

    public void ShowCurrCar()
    {
        // Uses the overload without a direction, for the first display when the panel opens.
        ShowCar(CarManager.Instance.currentCar.id, CarManager.Instance.currentCar);
    }

    // NEXT CAR ARROW CODE
    void ShowNextCar()
    {
        // Arguments are evaluated left to right, so currentCar is read after GetNextCar has run.
        // The info panel shows whichever car is current at that point, and true marks the move as
        // forward.
        ShowCar(CarManager.Instance.GetNextCar().id, CarManager.Instance.currentCar,true);
    }

    // PREVIOUS CAR ARROW CODE
    void ShowPreCar()
    {
        // Same as ShowNextCar, but with GetPreCar and false for the backward direction.
        ShowCar(CarManager.Instance.GetPreCar().id, CarManager.Instance.currentCar,false);
    }

    void ShowCar(int id, Car carInfo)
    {
        ViewComponent.ShowCar(id);
        ViewComponent.UpdateInfo(carInfo);
    }

    /// <summary>
    /// Passes the direction through to the view's ShowCar; both overloads then refresh the info
    /// text from carInfo.
    /// </summary>
    void ShowCar(int id, Car carInfo, bool next)
    {
        ViewComponent.ShowCar(id,next);
        ViewComponent.UpdateInfo(carInfo);
    }

    //更新玩家金币
    public void UpdateCoin()
    {
        ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
    }

    //更新锁定状态
    void UpdateCurrLock()
    {
        // Copies the current car's Locked flag to the view; BuyCar calls this right after
        // unlocking so the view sees the new state.
        ViewComponent.Lock = CarManager.Instance.currentCar.Locked;
    }

    #endregion


    #region 解锁&升级

    //花费玩家金币购车
    void BuyCar()
    {
        //玩家金币不足
        if (PlayerManager.Instance.player.Coins < CarManager.Instance.currentCar.price)
        {
            // When the player is short of coins, a tip appears and the shop opens; nothing is
            // deducted and the car stays locked.
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
            ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel();
            return;
        }
        //扣钱，跟新金币值
        PlayerManager.Instance.player.Coins -= CarManager.Instance.currentCar.price;
        UpdateCoin();
        //解锁赛车，更新锁定状态;.
        CarManager.Instance.currentCar.Locked = false;
        UpdateCurrLock();
        ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Unlock Success");
        SoundManager.Instance.PlayAudio("CarUnlock");
    }

    /// <summary>
    /// Maps the view's index to one stat: 0 speed, 1 brake, 2 fuel, 3 acceleration. Any other index
    /// does nothing.
    /// </summary>
    void Upgrade(int i)
    {
        switch (i)
        {
            case 0:
                UpSpeed();
                break;
            case 1:
                UpBrake();
                break;
            case 2:
                UpFuel();
                break;
            case 3:
                UpAcc();
                break;
        }
    }

    /// <summary>
    /// The four Up methods share one pattern. They refuse a locked car, refuse a stat already at
    /// level 4, then try to pay for the next level and raise the level by one.
    /// </summary>
    void UpSpeed()
    {
        //判断当前赛车是否已解锁
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }

        if (CarManager.Instance.currentCar.SpeedLevel == 4)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        // The price is GameData.upMaxSpeed indexed by car id and then by the current level, so a
        // car at level 2 is charged the entry at index 2. The level rises only when GetCoins
        // returns true, and the coin label is then refreshed from player.Coins.
        if (PlayerManager.Instance.GetCoins(GameData.upMaxSpeed[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.SpeedLevel]))
        {
            CarManager.Instance.currentCar.SpeedLevel++;
            ViewComponent.UpdateTextCarInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Upgrade Success");
            SoundManager.Instance.PlayAudio("UpSucced");
        }
        else
        {
            // On a failed payment the level is unchanged and the shop opens, as in BuyCar.
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
            ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel();
        }
    }

    /// <summary>
    /// Same flow as UpSpeed, priced from GameData.upBrake and raising BrakeLevel.
    /// </summary>
    void UpBrake()
    {
        //判断当前赛车是否已解锁
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }

        if (CarManager.Instance.currentCar.BrakeLevel == 4)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(GameData.upBrake[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.BrakeLevel]))
        {
            CarManager.Instance.currentCar.BrakeLevel++;
            ViewComponent.UpdateTextCarInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Upgrade Success");
            SoundManager.Instance.PlayAudio("UpSucced");
        }
        else
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
            ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel();
        }
    }

    /// <summary>
    /// Same flow as UpSpeed, priced from GameData.upFuel and raising FuelLevel.
    /// </summary>
    void UpFuel()
    {
        //判断当前赛车是否已解锁
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }

        if (CarManager.Instance.currentCar.FuelLevel == 4)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(GameData.upFuel[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.FuelLevel]))
        {
			CarManager.Instance.currentCar.FuelLevel++;
            ViewComponent.UpdateTextCarInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Upgrade Success");
            SoundManager.Instance.PlayAudio("UpSucced");

        }
        else
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
            ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel();
        }
    }

    /// <summary>
    /// Same flow as UpSpeed, priced from GameData.upAcc and raising AccLevel.
    /// </summary>
    void UpAcc()
    {
        //判断当前赛车是否已解锁
        if (CarManager.Instance.currentCar.Locked)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Locked");
            return;
        }

        if (CarManager.Instance.currentCar.AccLevel == 4)
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Highest Level");
            return;
        }

        if (PlayerManager.Instance.GetCoins(GameData.upAcc[CarManager.Instance.currentCar.id][CarManager.Instance.currentCar.AccLevel]))
        {
            CarManager.Instance.currentCar.AccLevel++;
            ViewComponent.UpdateTextCarInfo(CarManager.Instance.currentCar);
            ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Upgrade Success");
            SoundManager.Instance.PlayAudio("UpSucced");
        }
        else
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
            ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel();
        }
    }
    #endregion

    #region daily bonus

    /// <summary>
    /// The bonus game starts only when the view's bonus component reports IsOK; otherwise the
    /// button just plays the click sound from Execute.
    /// </summary>
    public void BonusStart()
    {
        if (ViewComponent.bonus.IsOK)
        {
            ViewComponent.bonus.StartBonusGame();
        }


    }

    /// <summary>
    /// 获取当前时间并记录
    /// </summary>
    public void UpdateSignTime()
    {
        // The local time is stored as six separate fields, so ShowSign can rebuild a DateTime and
        // CheckTime can compare field by field.
        DateTime dt = DateTime.Now;
        PlayerManager.Instance.player.Year = dt.Year;
        PlayerManager.Instance.player.Month = dt.Month;
        PlayerManager.Instance.player.Day = dt.Day;
        PlayerManager.Instance.player.Hour = dt.Hour;
        PlayerManager.Instance.player.Minute = dt.Minute;
        PlayerManager.Instance.player.Second = dt.Second;
    }

    //获取签到奖励
    public void GetSignAward(int day)
    {
        // SignDay and the claim time are updated before the view refreshes. CheckTime then
        // compares against this same moment, returns false, and the view is told no further claim
        // is open.
        PlayerManager.Instance.player.SignDay ++;
        UpdateSignTime();
        DateTime dt = DateTime.Now;
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime(), dt);
        #region 签到奖励
        // The reward follows the day argument, not SignDay. Day 1 gives 2000 coins, rising to
        // 15000 on day 6; day 0 and any other value give nothing.
        switch (day)
        {
            case 0:
                break;
            case 1:
                PlayerManager.Instance.AddCoins(2000);
                break;
            case 2:
                PlayerManager.Instance.AddCoins(5000);
                break;
            case 3:
                PlayerManager.Instance.AddCoins(7000);
                break;
            case 4:
                PlayerManager.Instance.AddCoins(10000);
                break;
            case 5:
                PlayerManager.Instance.AddCoins(12000);
                break;
            case 6:
                PlayerManager.Instance.AddCoins(15000);
                break;
        }
        #endregion
        // The coin label is refreshed after AddCoins so it shows the reward.
        UpdateCoin();
    }

    //展示签到界面
    public void ShowSign()
    {
        GameMgr.Instance.isShowSign = true;
        // new DateTime throws ArgumentOutOfRangeException when the stored fields are not a valid
        // date, such as a Year or Month of 0.
        DateTime dt = new DateTime(PlayerManager.Instance.player.Year, PlayerManager.Instance.player.Month, PlayerManager.Instance.player.Day,
            PlayerManager.Instance.player.Hour, PlayerManager.Instance.player.Minute, PlayerManager.Instance.player.Second);
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay, CheckTime(), dt);
        ViewComponent.StartUpdateSignTime();
    }

    /// <summary>
    /// 查询当前时间与签到时间间隔，如果隔一天则显示签到按钮
    /// </summary>
    public bool CheckTime()
    {
        // A later year or month counts as a new day at once. Within the same year and month, a
        // later day counts only when at least 24 hours have passed, measured in hours, then
        // minutes, then seconds.
        DateTime dt = DateTime.Now;
        if (dt.Year > PlayerManager.Instance.player.Year)
        {
            return true;
        }
        if (dt.Month > PlayerManager.Instance.player.Month)
        {
            return true;
        }
        if (dt.Day > PlayerManager.Instance.player.Day)
        {
            // day1 + day2 is the hour gap between the claim and now. For a claim at day 5 hour 20
            // and now day 6 hour 19: 24 - 20 + 19 = 23, so false. At hour 21 the gap is 25, so
            // true. At hour 20 it is exactly 24, and the minutes and then the seconds decide.
            int day1 = 24 * (dt.Day - PlayerManager.Instance.player.Day) - PlayerManager.Instance.player.Hour;
            int day2 = dt.Hour;
            if (day1 + day2 > 24)
            {
                return true;
            }
            if (day1 + day2 == 24)
            {
                if (dt.Minute > PlayerManager.Instance.player.Minute)
                {
                    return true;
                }
                if (dt.Minute == PlayerManager.Instance.player.Minute && dt.Second > PlayerManager.Instance.player.Second)
                {
                    return true;
                }
            }
        }
        // Every other case returns false, including any time on the same calendar day.
        return false;
    }
    #endregion
}
