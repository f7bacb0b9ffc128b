using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base of every view: its first child is the panel, button clicks go to HandButton, and events go
/// to the presenter through OnSendMessage.
/// </summary>
public class ViewMono : MonoBehaviour
{
    public delegate void ViewDelegate(ViewEvent ve, object o);

    public ViewDelegate OnSendMessage;

    /// <summary>
    /// The panel that ShowPanel and HidePanel switch; the view's own object stays active.
    /// </summary>
    public GameObject ViewObject;

    public Dictionary<string, Text> TextDict = new Dictionary<string, Text>();
    public Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();
    public Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();

    protected virtual void Awake()
    {
        ViewObject = transform.GetChild(0).gameObject;
        foreach (var text in GetComponentsInChildren<Text>(true))
            TextDict[text.name] = text;
        foreach (var img in GetComponentsInChildren<Image>(true))
            ImgDict[img.name] = img;
        foreach (var btn in GetComponentsInChildren<Button>(true))
        {
            ButtonDict[btn.name] = btn;
            GameObject go = btn.gameObject;
            btn.onClick.AddListener(() => HandButton(go));
        }
    }

    /// <summary>
    /// Returns true when the click was handled here; the base handles none.
    /// </summary>
    protected virtual bool HandButton(GameObject btn)
    {
        return false;
    }

    public virtual void ShowPanel()
    {
        ViewObject.SetActive(true);
    }

    public virtual void HidePanel()
    {
        ViewObject.SetActive(false);
    }
}
