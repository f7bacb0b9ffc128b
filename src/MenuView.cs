using UnityEngine;

/// <summary>
/// Main menu
/// </summary>
public class MenuView : ViewMono
{
    //  - Btn -

    //  Click on the game button, the collection of
    public const string btnMore = "btnMore";
    //  Click on play game
    public const string btnPlay = "btnPlay";
    //  Click on exit button
    public const string btnExit = "btnExit";
    public const string btnRate = "btnRate";
    public const string btnShare = "btnShare";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";
    public const string btnGetFree = "btnGetFree";
    public const string btnGame1 = "btnGame1";
    //  - Text -
    public const string txtTickets = "txtTickets";

    /// <summary>
    /// Unlike the other views, the presenter is added in Start rather than in Awake.
    /// </summary>
    void Start()
    {
        gameObject.AddComponent<MenuViewPresenter>();
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        // Restores normal speed each time the menu appears, so an earlier time scale such as a
        // paused 0 does not carry over.
        Time.timeScale = 1;
    }

    public override void HidePanel()
    {
        base.HidePanel();
    }

    protected override bool HandButton(GameObject btn)
    {
        //  Return to true if muduling the function, the following code will not be executed
        if (base.HandButton(btn)) return true;

        switch (btn.name)
        {
            case btnPlay:
                // The panel is hidden before Next is sent, so the presenter already sees it
                // hidden.
                HidePanel();
                OnSendMessage(ViewEvent.Next, null);
                break;
            //  Click on the game button
            case btnMore:
                OnSendMessage(ViewEvent.MoreGame, null);
                break;
            //  Click on exit button
            case btnExit:
                OnSendMessage(ViewEvent.Exit, null);
                break;
            case btnGame1:
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2, null);
                break;
        }
        return true;
    }
}
