/*
 * Passes race time, lap and car counts straight to GameInfoView.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 顶部显示游戏信息
/// </summary>
public class GameInfoViewPresenter : ViewPresenterMono<GameInfoViewPresenter, GameInfoView>
{
    public GameInfoViewPresenter() { }

    //显示时间 lap
    public void Show(float min,float sec,float mills,int lap,int cars,int laps)
    {
        ViewComponent.Show(min,sec,mills,lap,cars,laps);
    }

    public void ShowLimitTime(float time)
    {
        // Gives the view three marks numbered 3, 2 and 1: 20 seconds before the limit, 10 seconds
        // before it, and at it. A 60 second limit gives 40, 50 and 60.
        ViewComponent.ShowLimitTime(time-20, 3);
        ViewComponent.ShowLimitTime(time - 10, 2);
        ViewComponent.ShowLimitTime(time, 1);
    }
}
