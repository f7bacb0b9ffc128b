using UnityEngine;

/// <summary>
/// A short message shown over the garage
/// </summary>
public class TipView : ViewMono
{
    //  The tip panel that UIAnimation hides again
    [HideInInspector]
    public GameObject ui;

    protected override void Awake()
    {
        base.Awake();
        ui = ViewObject;
        gameObject.AddComponent<TipViewPresenter>();
    }

    public void UpdateTipMess(string message)
    {
        TextDict["txtTip"].text = message;
    }
}
