using UnityEngine;

/// <summary>
/// The race's start: spawns the current car here and starts the game; each frame runs GameUpdate
/// </summary>
public class GamePlay : MonoBehaviour {
    public static GamePlay Instance;

    void Awake() {
        Instance = this;
    }

    void Start() {
        GameObject car = Instantiate(GameContext.gameContext.prefabs[CarManager.Instance.currentCar.id]);
        car.transform.position = transform.position;
        GameMgr.Instance.playerCarControll = car.GetComponent<CarControllerV3>();
        GameMgr.Instance.LoadMaps();
        GameMgr.Instance.InitPlayer();
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ShowPanel();
        GameMgr.Instance.GameStart();
    }

    void Update() {
        GameMgr.Instance.GameUpdate();
    }
}
