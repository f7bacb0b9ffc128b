/*
 * Bootstrap component that keeps the screen awake, makes the first instance the static
 * gameContext, and creates each manager singleton that does not exist yet.
 */
using UnityEngine;
public class GameContext : MonoBehaviour {

    public static GameContext gameContext;

    public GameObject[] prefabs;

    void Awake() {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // A later copy, for example one loaded again with a scene, destroys itself so the managers
        // are not created twice.
        if (gameContext) {
            Destroy(gameObject);
            return;
        }

        gameContext = this;
        GameManager.SetPackage("com.offroad.racing.challenge.action");
        GameInterface gameInterface = new GameInterfaceImp();
        gameInterface.SetInterface(gameInterface);


        // The constructors set their own static Instance, so these null checks stop duplicates;
        // CarManager gets the prefabs that Car uses to look up names.
        if (CarManager.Instance == null) {
            new CarManager(prefabs);
        }
        if (PlayerManager.Instance == null) {
            new PlayerManager();
        }
        if (SetManager.Instance == null) {
            new SetManager();
        }
        if (MapManager.Instance == null) {
            new MapManager();
        }
        if (GameMgr.Instance == null) {
            new GameMgr();
        }
        if (ResManager.Instance == null) {
            new ResManager();
        }

        Time.timeScale = 1;
    }

}
