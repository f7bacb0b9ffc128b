/*
 * Shows a promotion panel whose icon and caption image are picked at random each time it opens,
 * and reports the chosen index when its game button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Spread the panel
/// </summary>
public class PopularizeView : ViewMono
{
    public Image TGIcon;
    public Image TGXc;
    public int index;
    public Sprite[] icons;
    public Sprite[] xcs;
    public string[] tgNane;

    protected override void Awake()
    {
        base.Awake();
        gameObject.AddComponent<PopularizeViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnClose":
                HidePanel();
                break;
            //  Jump to the game
            case "btnGame3":
                OnSendMessage(ViewEvent.Game3, index);
                break;
        }
        SoundManager.Instance.PlayAudio("click");
        return true;
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        // Integer Random.Range excludes the upper bound, so index falls in 0 to icons.Length-1;
        // xcs is indexed with it too and must be at least as long.
        index = UnityEngine.Random.Range(0, icons.Length);
        TGIcon.sprite = icons[index];
        TGXc.sprite = xcs[index];
    }

}
