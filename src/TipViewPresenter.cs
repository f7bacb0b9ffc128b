/// <summary>
/// Shows a tip by hiding the tip panel, starting its animation on the view's ui object, setting the
/// text and showing the panel again.
/// </summary>
public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView>
{
    public TipViewPresenter()
    {
    }

    public void UpdateTipMessage(string message)
    {
        HidePanel();
        UIAnimation.Instance.TipViewAni(ViewComponent.ui);
        ViewComponent.UpdateTipMess(message);
        ShowPanel();
    }
}
