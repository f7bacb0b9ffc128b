/*
 * Drives the map-selection panel: clicks become view events for the MapViewPresenter added in
 * Awake, while the view moves a highlight onto the chosen map button and fills in the per-map
 * distance labels. Showing the panel hides the car container and hiding it shows the container
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// MapView
/// </summary>
public class MapView : ViewMono
{
    public const string btnBack = "btnBack";
    public const string btnGetFree = "btnGetFree";
    public const string btnGetFreeCoins = "btnGetFreeCoins";
    public const string btnPlay = "btnPlay";

    public GameObject carContatiner;
    public GameObject Load;
    public string[] sceneName;
    public Sprite[] sceneSprite;

    private RectTransform imgSelectGameLevelRct;
    private Vector3 imgSelectGameLevelPos;

    [HideInInspector]
    public Text txtPlayerTickets;

    [HideInInspector]
    public Text txtPlayerCoins;		// Total number of coins

    private string imgSelectGameScene = "imgSelectGameScene";

    protected override void Awake()
    {
        base.Awake();
        txtPlayerTickets = TextDict["txtPlayerTickets"];
        txtPlayerCoins = TextDict["txtPlayerCoins"];
        gameObject.AddComponent<MapViewPresenter>();
    }

    public override void ShowPanel()
    {
        base.ShowPanel();
        //  Hide the car container
        carContatiner.SetActive(false);
    }

    public override void HidePanel()
    {
        base.HidePanel();
        carContatiner.SetActive(true);
    }

    void Start()
    {
        imgSelectGameLevelRct = ImgDict[imgSelectGameScene].GetComponent<RectTransform>();
        // ShowSelectGameScene offsets from this cached resting position, so it relies on Start
        // having run first.
        imgSelectGameLevelPos = imgSelectGameLevelRct.localPosition;
    }

    protected override bool HandButton(GameObject btn)
    {
        // Every click ends here with true, matched or not; base.HandButton is not consulted.
        switch (btn.name)
        {
            //  Click on the play button
            case btnPlay:
                OnSendMessage(ViewEvent.LoadScene, null);
                break;

            case btnBack:
                OnSendMessage(ViewEvent.Back, true);
                break;

            //  Shopping
            case "btnGetCoins":
                OnSendMessage(ViewEvent.OpenShop, null);    
                break;
            //  Purchase flying props
            case "btnGetTicket":
                OnSendMessage(ViewEvent.OpenShop, null);
                break;

            //  Select City Map
            case "btnMap0":
                SetMapBG(0);
                break;
            //  Select Park map
            case "btnMap1":
                SetMapBG(1);
                break;
            //  Select Long map
            case "btnMap2":
                SetMapBG(2);
                break;
            case "btnMap3":
                SetMapBG(3);
                break;

        }
        return true;
    }

    /// <summary>
    /// Select map, map id,ui transition
    /// </summary>
    /// <param name="mapid"></param>
    public void ShowSelectGameScene(int mapid)
    {
        // Shifts the saved position right by one screen width, e.g. a saved x of -20 on a
        // 1080-pixel-wide screen gives 1060; that point and the resting position go to a 0.3
        // second animation.
        Vector3 endppos = new Vector3(imgSelectGameLevelPos.x + Screen.width, imgSelectGameLevelPos.y, imgSelectGameLevelPos.z);
        UIAnimation.Instance.TransfromPosition(imgSelectGameLevelRct, endppos, imgSelectGameLevelPos, 0.3f, 0, false);

        //  Update Map
        SetMapBG(mapid);
    }

    /// <summary>
    /// Update maximum distance
    /// </summary>
    /// <param name="dis"></param>
    public void UpdateMaxDis(int[] dis)
    {
        // Fixed at four labels, txtDistance0 to txtDistance3, so dis needs at least four entries
        // or the array indexer throws.
        for (int i = 0; i < 4; i++)
        {
            TextDict["txtDistance" + i].text = dis[i].ToString();
        }
    }

    public void SetMapBG(int id)
    {
        // Puts the highlight at the world position of the matching button, e.g. id 2 uses btnMap2,
        // then tells the presenter which map is selected.
        ImgDict["imgMapbg"].transform.position = ButtonDict["btnMap" + id].transform.position;
        OnSendMessage(ViewEvent.SelectedMap, id);
    }
}
