/*
 * Shows the race's coins, distance, countdown and fuel gauge, and turns its controls into
 * presenter events. The pause button arrives as a click through HandButton. Pointer down and up on
 * the panel's own handlers are routed by the name in pointerEnter, with any other name ignored.
 * Awake must call base.Awake first, since the fields are read from the dictionaries it fills; it
 * then adds the presenter.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Race HUD: coins, distance, best distance, countdown and fuel gauge; the pedals send Gas and
/// Brake true while pressed and false on release
/// </summary>
public class GameView : ViewMono, IPointerDownHandler, IPointerUpHandler
{
    [HideInInspector]
    public Text txtCoins;
    [HideInInspector]
    public Text txtDistance;
    [HideInInspector]
    public Text txtMaxDistance;
    [HideInInspector]
    public Text txtCountDown;
    [HideInInspector]
    public Image imgFullTime;

    protected override void Awake()
    {
        base.Awake();
        txtCoins = TextDict["txtCoins"];
        txtDistance = TextDict["txtDistance"];
        txtMaxDistance = TextDict["txtMaxDistance"];
        txtCountDown = TextDict["txtCountDown"];
        imgFullTime = ImgDict["imgFullTime"];
        gameObject.AddComponent<GameViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        if (btn.name == "btnPause")
        {
            OnSendMessage(ViewEvent.Pause, null);
        }
        // Reports every click as handled, including buttons other than btnPause.
        return true;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Reads pointerEnter, not the handler's own object, so the press is routed by the name of
        // the object actually touched.
        Pedal(eventData.pointerEnter.name, true);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Pedal(eventData.pointerEnter.name, false);
    }

    private void Pedal(string name, bool down)
    {
        if (name == "btnGas")
            OnSendMessage(ViewEvent.Gas, down);
        else if (name == "btnBrake")
            OnSendMessage(ViewEvent.Brake, down);
    }
}
