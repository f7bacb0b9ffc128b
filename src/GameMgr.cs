/*
 * Runs a single race. LoadMaps resets per-run state and UI, InitPlayer copies the selected car's
 * upgraded stats onto the controller and holds it still, and GameStart releases it. GameUpdate
 * drains a fuel timer and tracks the best forward distance on a 0.1 s tick, and GameOver stops the
 * car, records the distance and shows results after a short delay. playerCarControll must be
 * assigned before LoadMaps and InitPlayer, and GameUpdate does nothing until GameStart sets start.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameMgr {
    public static GameMgr Instance;

    public static AdGetType adGetType;

    public GameMgr() {
        Instance = this;
    }

    public bool menuBack = true;

    public bool start;
    public bool isWin;
	public CarControllerV3 playerCarControll;
    public bool useFull;
    /// <summary>
    /// fullTime is the fuel left in seconds; fullMax keeps its starting value for the gauge ratio
    /// and the checkpoint cap.
    /// </summary>
    public float fullTime;
    public float fullMax;
    public float decliningrate;
    public float maxEngingeRPM;

    public GameState GameState { get; set; }

    public int coins;

    /// <summary>
    /// Adds up frame time for the fixed 0.1 s tick.
    /// </summary>
    private float timer;
    /// <summary>
    /// The greatest z offset from GamePlay reached this run; it never goes down.
    /// </summary>
    private float distance;
    public bool over;
    public bool isShowSign;


    public Transform PlayCarHead;
    public void LoadMaps() {
        isWin = false;
        coins = 0;
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtCoins.text = coins.ToString();
        ResManager.Instance.UnLoadAll();
        distance = 0f;
        over = false;
        PoolManager.Instance.InitAllPool();
        playerCarControll.rigid.isKinematic = false;
        playerCarControll.enabled = false;
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtDistance.text = "0";
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtMaxDistance.text = MapManager.Instance.currentMap.MaxDistance.ToString();
        rbe = RCC_Camera.Instance.cam.GetComponent<RadialBlurEffect2>();
    }

    public void InitPlayer() {
        menuBack = false;
        start = false;
        useFull = false;
        decliningrate = 0f;
        // Fuel starts at the car's upgraded CurrentFuel value, so fuel upgrades lengthen the run.
        fullTime = CarManager.Instance.currentCar.CurrentFuel;
        fullMax = fullTime;
		playerCarControll.maxspeed= CarManager.Instance.currentCar.CurrentMaxSpeed;
		playerCarControll.brakeTorque= CarManager.Instance.currentCar.CurrentBrake;
		playerCarControll.engineTorque = CarManager.Instance.currentCar.CurrentAcc;
        maxEngingeRPM = playerCarControll.maxEngineRPM;
        PlayCarHead = playerCarControll.carHead;
        // Kinematic keeps the car from moving under physics until GameStart turns this off.
        playerCarControll.rigid.isKinematic = true;
        InputSystem.inputSystem.carController = playerCarControll;
        RCC_Camera.Instance.playerCar = playerCarControll.transform;
        RCC_Camera.Instance.GetPlayerCar();
    }

    public void GameStart() {
        start = true;
        RCC_Camera.Instance.cam.enabled = true;
        playerCarControll.rigid.isKinematic = false;
        playerCarControll.enabled = true;
    }

    public void GameUpdate() {
        if (!start)
            return;
        timer += Time.deltaTime;
        // Subtracting 0.1 instead of resetting carries the remainder forward: timer 0.13 ticks and
        // leaves 0.03. At most one tick runs per frame, so a 0.35 s frame drains 0.1 now and
        // catches up on later frames.
        if (timer > 0.1f) {   
            fullTime -= 0.1f;
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.imgFullTime.fillAmount = fullTime / fullMax;
          
            if (fullTime <= 0) {
                GameOver();
            }
            timer -= 0.1f;
			// Progress is measured along world z from GamePlay's position; reversing never lowers
			// the shown distance.
			var dis = this.playerCarControll.transform.position.z - GamePlay.Instance.transform.position.z;
			if (dis > distance) {
				distance = dis;
				ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtDistance.text = ((int)distance).ToString ();
			}
        }

		// When the controller reports a reset, a countdown starts and GamePlay is disabled until
		// it ends.
		if (playerCarControll.ResetCar()) {
			ViewPresenterMono<GameViewPresenter, GameView>.Instance.StartCountDown ();
			GamePlay.Instance.enabled = false;
		}
    }

	RadialBlurEffect2 rbe;
	float t = 0;
    public void GameOver() {
        GameManager.GameOver();
		// The Map setter keeps only larger values, so this run's distance replaces the record only
		// if it is a new best.
		MapManager.Instance.currentMap.MaxDistance = (int)distance;
        playerCarControll.gasInput = 0;
        playerCarControll.brakeInput = 1;
        playerCarControll.autoReverse = false;
        GamePlay.Instance.enabled = false;
        over = true;
        RCC_Camera.Instance.enabled = false;
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.HidePanel();

        InputSystem.inputSystem.enabled = false;
        // GameMgr is not a MonoBehaviour, so the delayed results coroutine runs on the GameContext
        // object.
        GameContext.gameContext.StartCoroutine(ShowOverView());
    }

	IEnumerator ShowOverView(){
		// WaitForSeconds uses scaled time, so this delay does not finish while timeScale is 0.
		yield return new WaitForSeconds (0.2f);
		ViewPresenterMono<OverViewPresenter, OverView>.Instance.Show (coins, MapManager.Instance.currentMap.MaxDistance);
		PlayerManager.Instance.AddCoins (coins);
	}

    /// <summary>
    /// Pausing hides the HUD and sets timeScale to 0, which freezes physics and the frame-time
    /// tick.
    /// </summary>
    public void GamePause(bool isPause) {
        if (!isPause) {
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.ShowPanel();
            Time.timeScale = 1;
        } else {
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.HidePanel();
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Clearing over lets checkpoints add time again after a continue.
    /// </summary>
    public void CotinueGame() {
        GamePlay.Instance.gameObject.SetActive(true);
        over = false;
        playerCarControll.rigid.isKinematic = false;

    }

    /// <summary>
    /// Ignored once the game is over. The refill is capped at the start value: fullMax 30, fullTime
    /// 25 and addTime 10 give 35, which is clamped to 30.
    /// </summary>
    public void CheckPoint(float addTime) {
        if (over)
            return;
        fullTime += addTime;
        if (fullTime > fullMax)
            fullTime = fullMax;
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.imgFullTime.fillAmount = fullTime / fullMax;
    }

    public void AddCoins() {
        coins++;
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtCoins.text = coins.ToString();
    }
}
