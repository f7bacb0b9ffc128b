/*
 * Generic base for every presenter. T is the presenter type, exposed through a static Instance,
 * and T2 is the ViewMono on the same GameObject. Awake finds both, then InitPanel subscribes
 * Execute to the view's OnSendMessage, so view events reach each subclass's override.
 */
using UnityEngine;

/// <summary>
/// 界面控制基类，接收界面事件并控制界面显示与隐藏
/// </summary>
public class ViewPresenterMono<T, T2> : MonoBehaviour where T2 : ViewMono
{
    /// <summary>
    /// Each closed generic type has its own static field, so every presenter class has its own
    /// Instance; the last object of that class to run Awake sets it.
    /// </summary>
    public static T Instance;
    public T2 ViewComponent;

    public ViewPresenterMono()
    {
    }

    protected virtual void Awake()
    {
        ViewComponent = gameObject.GetComponent<T2>();
        Instance = GetComponent<T>();
        InitPanel();
    }

    protected virtual void Execute(ViewEvent ve, object o)
    {
    }

    protected virtual void InitPanel()
    {
        // A subclass overriding InitPanel must call base.InitPanel, as ShareViewPresenter does, or
        // its Execute is never subscribed.
        ViewComponent.OnSendMessage += Execute;
    }

    public virtual void ShowPanel()
    {
        ViewComponent.ShowPanel();
    }

    public virtual void HidePanel()
    {
        ViewComponent.HidePanel();
    }
}
