/*
 * Drives the map selection screen, which replaces the cars screen. Selecting a map sets
 * MapManager.currentMap. Loading shows the loading object, calls GameManager.LoadGame, then one
 * second later loads the scene named after the map id. Back either returns to the cars screen or
 * redraws the map choice.
 */
using UnityEngine.SceneManagement;

public enum CarLevel
{
    C = 0,
    B = 1,
    A = 2,
    S = 3,
    AnyCar = 4
};

//地图
public class MapViewPresenter : ViewPresenterMono<MapViewPresenter, MapView>
{
    public MapViewPresenter()
    {
    }

    public override void ShowPanel()
    {
        // The cars panel is always hidden first, so every path that opens the map, including
        // ShowSelectGameScene, leaves only one of the two panels visible.
        ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.HidePanel();
        base.ShowPanel();
        UpdateCoinsTicketsStars();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.SelectedMap:
                // o is an index into mapList, not a map id.
                MapManager.Instance.currentMap = MapManager.Instance.mapList[(int)o];  
                SoundManager.Instance.PlayAudio("TapList");
                break;
            case ViewEvent.LoadScene:
                ViewComponent.Load.SetActive(true);
                SoundManager.Instance.PlayAudio("TapOK");
                GameManager.LoadGame();
                // Invoke finds Load by name, so renaming Load stops the scene change without a
                // compile error.
                Invoke("Load", 1f);
                break;
            case ViewEvent.Back:
                // o picks the Back target: true goes to the cars screen, false stays here and
                // redraws the selection.
                if ((bool)o)
                {
                    HidePanel();
                    ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
                }
                else
                {
                    ShowSelectGameScene();
                }
                SoundManager.Instance.PlayAudio("TapLightly");
                break;
            case ViewEvent.OpenShop:
                ViewPresenterMono<ShopViewPresenter, ShopView>.Instance.ShowPanel();
                break;
        }
    }

    public void UpdateCoinsTicketsStars()
    {
        ViewComponent.txtPlayerCoins.text = PlayerManager.Instance.player.Coins.ToString();
    }

    //选择关卡
    public void ShowSelectGameScene()
    {
        ShowPanel();
        ViewComponent.ShowSelectGameScene(MapManager.Instance.currentMap.Id);
        // mapDis has a fixed length of 4, so mapList may hold at most 4 maps; a fifth throws
        // IndexOutOfRangeException.
        int[] mapDis = new int[4];
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            mapDis[i] = MapManager.Instance.mapList[i].MaxDistance;
        }
        ViewComponent.UpdateMaxDis(mapDis);
    }

    //加载游戏
    public void Load()
    {
        // The scene name is the current map's Id as text, so Id 2 loads the scene named 2.
        SceneManager.LoadScene(MapManager.Instance.currentMap.Id.ToString());
    }
}
