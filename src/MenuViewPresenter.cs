/*
 * Runs the main menu. On Start it sets the HOME state and shows itself; its buttons lead to exit,
 * the share panel, the cars screen or download pages.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter, MenuView>
{

    public MenuViewPresenter()
    {
    }



    private void Start()
    {
        GameMgr.Instance.GameState = GameState.HOME;
        ShowPanel();
    }

    public override void ShowPanel()
    {
        // Until menuBack is set, which CarsViewPresenter.ShowPanel does, the menu hands straight
        // over to the cars screen. GameManager.GameStart runs in both cases.
        if (!GameMgr.Instance.menuBack)
        {
            ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
        }
        else
        {
            base.ShowPanel();
        }
        GameManager.GameStart();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Exit:

                SoundManager.Instance.PlayAudio("click");
                
                //关闭游戏
                GameManager.ExitGame();

                // The share panel appears 0.2 seconds after ExitGame, through Invoke by method
                // name.
                Invoke("ShowShare", 0.2f);
                break;
            case ViewEvent.MoreGame:
                ViewPresenterMono<ShareViewPresenter, ShareView>.Instance.ShowPanelAndMore();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Next:
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.drift.car.city.racing.traffic.action");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.real.moto.racer.actions");
                break;
        }
    }

    private void ShowShare()
    {
        ViewPresenterMono<ShareViewPresenter, ShareView>.Instance.ShowPanel();
    }
}
