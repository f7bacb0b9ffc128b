using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// End view panel
/// </summary>
public class OverView : ViewMono
{
    /// <summary>
    /// The rating prompt. btnClose only hides it, while both btnRate and btnRate2 send the same
    /// Rate event.
    /// </summary>
    [HideInInspector]
    public Image imgRate;       //Evaluation

    //  Star
    public Image[] stars;

    private string txtRank = "txtRank";

    //  Total Time
    private string txtTime = "txtTime";

    //  Flying props
    private string txtFlyTime = "txtFlyTime";
    private string txtFlyCoins = "txtFlyCoins";

    //  Nitro prop
    private string txtNitroTime = "txtNitroTime";
    private string txtNitroCoins = "txtNitroCoins";

    //  Security prop
    private string txtSafeTime = "txtSafeTime";
    private string txtSafeCoins = "txtSafeCoins";

    //  Total coins
    private string txtCoins = "txtCoins";

    protected override void Awake()
    {
        base.Awake();
        imgRate = ImgDict["imgRate"];
        gameObject.AddComponent<OverViewPresenter>();
    }

    /// <summary>
    /// The base handler is never consulted here, unlike in MenuView and PauseView, so every click
    /// goes straight to this switch.
    /// </summary>
    protected override bool HandButton(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnRank":
                OnSendMessage(ViewEvent.Rank, null);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Achievement, null);
                break;
            case "btnRate":
                OnSendMessage(ViewEvent.Rate, null);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share, null);
                break;
            //  Restart the game
            case "btnRestart":
                OnSendMessage(ViewEvent.Restart, null);
                break;
            //  Return to menu scene
            case "btnMenu":
                // Sends Next, the same event MenuView uses for its play button. The receiving
                // presenter is what gives it its meaning here.
                OnSendMessage(ViewEvent.Next, null);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1, null);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2, null);
                break;
            //  Shut down the evaluation
            case "btnClose":
                imgRate.gameObject.SetActive(false);
                break;
            //  Go to the evaluation point
            case "btnRate2":
                OnSendMessage(ViewEvent.Rate, null);
                break;
        }
        return true;
    }


    /// <summary>
    /// Shows the coins collected and the maximum distance at the end of the game
    /// </summary>
    /// <param name="coins"></param>
    /// <param name="maxdis"></param>
    public void Show(float coins, int maxdis)
    {
        // The panel is shown before the texts are filled. Coins is a float, so 12 prints as "12"
        // and 12.5 prints as "12.5" with the current culture's decimal separator.
        ShowPanel();

        //  Show currency
        TextDict[txtCoins].text = coins.ToString();

        //  Current maximum mileage
        TextDict["txtMaxDis"].text = maxdis.ToString();
    }

}
