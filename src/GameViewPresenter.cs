/*
 * Handles the in-race panel. Gas and brake button states go to InputSystem, and Pause swaps this
 * panel for the pause panel. Showing the panel sets the PLAY state and timeScale 1. It also
 * reaches into GameMgr.playerCarControll for gear changes and runs a timed on-screen countdown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// GameView包括控制和显示GameInfoView的数据
/// </summary>
public class GameViewPresenter : ViewPresenterMono<GameViewPresenter, GameView>
{
    private int gearDirection = 1;

    public GameViewPresenter() { }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Gas:
                // o is a boxed bool for the pressed or released state, passed on unchanged.
                InputSystem.inputSystem.Gas((bool)o);
                break;
            case ViewEvent.Brake:
                InputSystem.inputSystem.Brake((bool)o);
                break;
            case ViewEvent.Pause:
                HidePanel();
                ViewPresenterMono<PauseViewPresenter, PauseView>.Instance.ShowPanel();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Full:
                UseFull((bool)o);
                break;
        }
    }

    //使用氧气瓶
    private void UseFull(bool flag)
    {
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.PLAY;
        // ResumeGame in PauseViewPresenter returns through this method, so resetting timeScale to
        // 1 here restarts normal time after a pause.
        Time.timeScale = 1;
    }

    //向前走换挡
    //向后走换挡
    public void ChangeGear(float f)
    {
        // semiAutomaticGear is switched on before the ChangingGear coroutine is started by name. f
        // equal to 1 passes -1; any other value passes 0.
        GameMgr.Instance.playerCarControll.semiAutomaticGear = true;
        if (f == 1)
        {
            GameMgr.Instance.playerCarControll.StartCoroutine("ChangingGear", -1);
        }
        else
        {
            GameMgr.Instance.playerCarControll.StartCoroutine("ChangingGear", 0);
        }
    }


    //游戏装换之前
    private void PositionChange()
    {

        // Acts only when the car is at CurrentSpeed 5 or less; it then lifts the car 2 units and
        // zeroes its rotation.
        if (GameMgr.Instance.playerCarControll.CurrentSpeed > 5) return;
        //向上抬 角度归零
        GameMgr.Instance.playerCarControll.transform.position += Vector3.up * 2;
        GameMgr.Instance.playerCarControll.transform.eulerAngles = Vector3.zero;
    }

    //添加赛车开始倒数
    public void StartCountDown()
    {
        StartCoroutine(CountDown());
    }

    /// <summary>
    /// Shows 3, then 2 after one second, then 1 after another second. Half a second later it calls
    /// Damage on the player car and GameMgr.GameOver, 2.5 seconds in all.
    /// </summary>
    System.Collections.IEnumerator CountDown()
    {
        ViewComponent.txtCountDown.gameObject.SetActive(true);
        ViewComponent.txtCountDown.text = "3";
        yield return new WaitForSeconds(1);
        ViewComponent.txtCountDown.text = "2";
        yield return new WaitForSeconds(1);
        ViewComponent.txtCountDown.text = "1";
        yield return new WaitForSeconds(0.5f);
        GameMgr.Instance.playerCarControll.Damage();
        GameMgr.Instance.GameOver();
    }
}
