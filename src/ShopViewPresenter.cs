
/// <summary>
/// Runs the coin shop, which trades tickets for coins. Showing it hides the map and cars panels.
/// Hiding it always reopens the cars panel, whichever screen opened the shop. Every event plays the
/// click sound before it is handled.
/// </summary>
public class ShopViewPresenter : ViewPresenterMono<ShopViewPresenter, ShopView>
{
    public ShopViewPresenter()
    {
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        ViewPresenterMono<MapViewPresenter, MapView>.Instance.HidePanel();
        ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.HidePanel();
        UpdateCoinsTickets();
    }

    public override void HidePanel()
    {
        base.HidePanel();
        ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        SoundManager.Instance.PlayAudio("click");
        switch (ve)
        {
            case ViewEvent.Shop:
                // o is the item index; only items 0 and 4 have effects.
                Shop((int)o);
                break;
            case ViewEvent.Back:
                HidePanel();
                break;
        }
    }

    public void UpdateCoinsTickets()
    {
        ViewComponent.txtPlayerCoins.text = PlayerManager.Instance.player.Coins.ToString();
    }

    private void Shop(int i)
    {
        switch (i)
        {
            case 0:
                // Item 0 costs 1 ticket for 500 coins and item 4 costs 5 tickets for 2500, both at
                // 500 coins a ticket.
                Shop0(1, 500);
                break;
            case 1:
                break;
            case 2:
                break;
            case 3:
                break;

            case 4:
                Shop0(5, 2500);
                break;
            case 5:
                break;
            case 6:
                break;
            case 7:
                break;
            case 8:
                break;
            case 9:
                break;
        }
    }

    private void Shop0(int tickets, int coin)
    {
        //消耗tickets,获得coin
        if (PlayerManager.Instance.GetTickets(tickets))
        {
            // Coins are added only when GetTickets returns true; the label is then refreshed from
            // player.Coins.
            PlayerManager.Instance.AddCoins(coin);
            UpdateCoinsTickets();
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Get Coins " + coin);
        }
        else
        {
            ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Tickets");
        }
    }
}
