using UnityEngine;

/// <summary>
/// More games, with the exit question yes/no
/// </summary>
public class ShareView : ViewMono
{
    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<ShareViewPresenter>();
    }

    //  Plain ShowPanel shows the yes/no part again
    public override void ShowPanel()
    {
        base.ShowPanel();
        ImgDict["imgYesNo"].gameObject.SetActive(true);
    }

    public void HideYesNo()
    {
        ImgDict["imgYesNo"].gameObject.SetActive(false);
    }

    /// <summary>
    /// Only Game1 and Game2 reach the presenter; yes quits; no and close hide it.
    /// </summary>
    protected override bool HandButton(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2, null);
                break;
            case "btnYes":
                Application.Quit();
                break;
            case "btnNo":
            case "btnClose":
                HidePanel();
                break;
        }
        return true;
    }
}
