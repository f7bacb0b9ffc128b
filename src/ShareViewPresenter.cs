/*
 * Shows the share panel and handles its two download buttons. ShowPanelAndMore also hides the
 * view's yes/no part.
 */
using System;
using UnityEngine;

public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
    
    public ShareViewPresenter(){}
    
    /// <summary>
    /// Cached copy of ViewComponent, set in InitPanel during Awake; ShowPanelAndMore uses it.
    /// </summary>
    private ShareView shareView;

    protected override void InitPanel()
    {
        base.InitPanel();
        shareView = ViewComponent;
    }

    public void ShowPanelAndMore()
    {
        ShowPanel();
        shareView.HideYesNo();
    }


    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
            {
                case ViewEvent.Game1:
                    GameManager.OpenDownload("com.drift.car.city.racing.traffic.action");
                    break;
                case ViewEvent.Game2:
                    GameManager.OpenDownload("com.real.moto.racer.actions");
                    break;
                // Any other event throws ArgumentOutOfRangeException, so the click below plays
                // only for Game1 and Game2.
                default:
                    throw new ArgumentOutOfRangeException();
            }

        SoundManager.Instance.PlayAudio("click");
    }
}
