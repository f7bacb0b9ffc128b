/*
 * Handles the results screen. Next loads the Garage scene and Restart reloads the active scene.
 * Rank and Achievement both pass MapManager.MaxDis() to GameManager, and the remaining buttons
 * open rating, sharing and download pages.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{

    public OverViewPresenter()
    {
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Next:
                SceneManager.LoadScene("Garage");
                break;
            case ViewEvent.Restart:
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                break;
            case ViewEvent.Rank:
                GameManager.ShowAchievementsRequested(MapManager.Instance.MaxDis());
                break;
            case ViewEvent.Achievement:
                GameManager.ShowLeaderboardsRequested(MapManager.Instance.MaxDis(), 1);
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.drift.car.city.racing.traffic.action");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.real.moto.racer.actions");
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
        }
    }

    //金币，最大距离
    public void Show(float coins, int maxDis)
    {
        ViewComponent.Show(coins, maxDis);

        // SetManager.RateNum counts how often the rate prompt has shown. At 0 and 1 the prompt
        // shows and the count rises; from 2 on it stays hidden.
        if (SetManager.Instance.RateNum < 2)
        {
            ViewComponent.imgRate.gameObject.SetActive(true);
            SetManager.Instance.RateNum++;
        }
    }
}
