/*
 * Shop panel that hides the car transform while open and restores it on hide, caches the tickets
 * and coins labels for outside updates, and turns button clicks into view events for the
 * ShopViewPresenter attached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop view
/// </summary>
public class ShopView : ViewMono
{
    public Transform CarPos;

    [HideInInspector]
    public Text txtPlayerTickets;

    [HideInInspector]
    public Text txtPlayerCoins;		// Total number of coins

    protected override void Awake()
    {
        base.Awake();

        // Cached after base.Awake into public fields so the player's tickets and coins can be
        // refreshed without a dictionary lookup each time.
        txtPlayerTickets = TextDict["txtPlayerTickets"];
        txtPlayerCoins = TextDict["txtPlayerCoins"];

        gameObject.AddComponent<ShopViewPresenter>();
    }



    public override void ShowPanel()
    {
        base.ShowPanel();
        //  Hide the car
        CarPos.gameObject.SetActive(false);
    }

    public override void HidePanel()
    {
        base.HidePanel();
        CarPos.gameObject.SetActive(true);
    }

    protected override bool HandButton(GameObject btn)
    {
        // There is no base.HandButton call, and true is returned for every click, matched or not.
        switch (btn.name)
        {
            case "btnBack":
                OnSendMessage(ViewEvent.Back, null);
                break;

            case "btnShopItem0":
                // Each btnShopItemN sends the digit N as the item index, so btnShopItem0 to
                // btnShopItem9 map to 0 to 9; a new item needs its own case.
                OnSendMessage(ViewEvent.Shop, 0);
                break;
            case "btnShopItem1":
                OnSendMessage(ViewEvent.Shop, 1);
                break;
            case "btnShopItem2":
                OnSendMessage(ViewEvent.Shop, 2);
                break;
            case "btnShopItem3":
                OnSendMessage(ViewEvent.Shop, 3);
                break;
            case "btnShopItem4":
                OnSendMessage(ViewEvent.Shop, 4);
                break;
            case "btnShopItem5":
                OnSendMessage(ViewEvent.Shop, 5);
                break;
            case "btnShopItem6":
                OnSendMessage(ViewEvent.Shop, 6);
                break;
            case "btnShopItem7":
                OnSendMessage(ViewEvent.Shop, 7);
                break;
            case "btnShopItem8":
                OnSendMessage(ViewEvent.Shop, 8);
                break;
            case "btnShopItem9":
                OnSendMessage(ViewEvent.Shop, 9);
                break;
        }
        return true;
    }

}
