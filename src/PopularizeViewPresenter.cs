
/// <summary>
/// Shows the cross-promotion panel at most three times per presenter instance, and opens one of
/// three download pages chosen by index from the view.
/// </summary>
public class PopularizeViewPresenter : ViewPresenterMono<PopularizeViewPresenter, PopularizeView>
{
    public PopularizeViewPresenter()
    {
    }

    //玩家在原生页面可互相交叉推广3次
    int tgcount;

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Game3:
                // o is an index from 0 to 2; any other value opens nothing.
                OpenDownLoad((int)o);
                break;
        }
    }

    private void OpenDownLoad(int index)
    {
        switch (index)
        {
            case 0:
                GameManager.OpenDownload("com.drift.car.city.racing.traffic.action");
                break;
            case 1:
                GameManager.OpenDownload("com.real.moto.racer.actions");
                break;
            case 2:
                GameManager.OpenDownload("com.racing.speed.real.tracks.action");
                break;
        }
    }

    public override void ShowPanel()
    {
        // tgcount rises on every call, even refused ones. Calls 1 to 3 show the panel; the fourth
        // and later return early.
        tgcount++;
        if (tgcount>3)
        {
            return;
        }
        base.ShowPanel();
    }
}
