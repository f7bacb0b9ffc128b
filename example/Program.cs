// The host's part: makes the objects of the scenes "Garage" and "0".."3" with the children and
// inspector values the scripts read, loads "Garage", then takes one typed command a line and
// prints what is on screen after each.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Game seconds per simulated frame; "wait 1" becomes Math.Round(1 / 0.02) = 50 frames, while
    /// every other command runs one frame.
    /// </summary>
    const float FrameTime = 0.02f;

    /// <summary>
    /// Built once and shared by both scene kinds through GameContext.prefabs; GamePlay picks from
    /// this array by the current car's id, and the garage models under CarPos are named after these
    /// prefabs.
    /// </summary>
    static readonly GameObject[] cars = new[] { "Jeep", "Buggy", "Pickup", "Monster" }.Select(CarPrefab).ToArray();
    /// <summary>
    /// The single prefab the race scenes give PoolManager, pooled under the name "Fire".
    /// </summary>
    static readonly GameObject fire = Engine.Prefab(new GameObject("Fire"));

    public static void Main()
    {
        bool quit = false;
        // The loop ends after the command during which Application.quitting fires.
        Application.quitting += () => quit = true;
        Console.Write(Boot());
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Blank lines run no frame and print nothing.
            if (line.Trim() == "") continue;
            // A command that throws before its frames run, such as an unknown name or a missing or
            // bad number, prints one error line, advances no time, and the loop carries on.
            try { Console.Write(Do(line)); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
        }
    }

    /// <summary>Registers the scenes, loads "Garage" and shows the first screen.</summary>
    public static string Boot()
    {
        Engine.Register("Garage", Garage);
        for (int map = 0; map < 4; map++) Engine.Register(map.ToString(), Race);
        // Loading alone runs nothing; the 0.1 s wait (5 frames) lets the scene's objects wake and
        // start before the first screen is printed.
        SceneManager.LoadScene("Garage");
        return Do("wait 0.1");
    }

    /// <summary>
    /// A button's name clicks it; "press NAME" / "release NAME" a pedal; "wait SECONDS" lets game
    /// time pass; "roll" overturns the player's car; "NAME VALUE" drags a slider.
    /// </summary>
    public static string Do(string command)
    {
        var words = command.Trim().Split(' ');
        int frames = 1;
        switch (words[0])
        {
            case "wait":
                // Math.Round rounds halves to even, so "wait 0.01" gives 0.5, which rounds to 0
                // frames and only prints the screen again.
                frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / FrameTime);
                break;
            case "press":
            case "release":
                // Any object with that name can be the target, not only a button; without a second
                // word, words[1] throws and the loop reports it.
                var target = Find<Transform>(words[1]);
                // GameView's pedals read pointerEnter.name, so the data names the pressed object
                // itself even when the handler sits on an ancestor.
                var data = new PointerEventData { pointerEnter = target.gameObject };
                // Walks up from the target to the root; only the first handler found receives the
                // event, and if no ancestor has one, the command simply runs its frame.
                for (var t = target; t; t = t.parent)
                {
                    if (words[0] == "press" && t.GetComponent<IPointerDownHandler>() is IPointerDownHandler down) { down.OnPointerDown(data); break; }
                    if (words[0] == "release" && t.GetComponent<IPointerUpHandler>() is IPointerUpHandler up) { up.OnPointerUp(data); break; }
                }
                break;
            case "roll":
                // Takes the controller Find returns; a z angle of 180 lies between 90 and 270, so
                // ResetCar then reports the car as overturned.
                Find<CarControllerV3>(null).transform.eulerAngles = new Vector3(0, 0, 180);
                break;
            default:
                // Two words set a slider and one word clicks a button; a slider's value is set
                // directly, so there is no drag.
                if (words.Length > 1) Find<Slider>(words[0]).value = float.Parse(words[1], CultureInfo.InvariantCulture);
                else Find<Button>(words[0]).onClick.Invoke();
                break;
        }
        bool loaded = false;
        // loaded keeps only the last frame's result; a load in an earlier frame of a long wait has
        // already had the later frames in which to start.
        for (; frames > 0; frames--) loaded = Engine.Frame(FrameTime);
        // A scene that has just loaded starts in the next frame.
        if (loaded) Engine.Frame(FrameTime);
        return Screen();
    }

    /// <summary>The topmost shown one of that name (any name when null).</summary>
    static T Find<T>(string name) where T : Component
    {
        // LastOrDefault takes the final match; with no match, the message names the object, or the
        // type when name is null, e.g. "CarControllerV3 is not on screen" in the garage.
        return Object.FindObjectsOfType<T>().LastOrDefault(c => name == null || c.name == name)
            ?? throw new ArgumentException((name ?? typeof(T).Name) + " is not on screen");
    }

    /// <summary>Each shown panel with its visible texts, images, buttons and sliders, then the log.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
        // A view whose panel is hidden is skipped whole, children included.
        foreach (var view in Object.FindObjectsOfType<ViewMono>().Where(v => v.ViewObject.activeInHierarchy))
        {
            screen.Append(view.name + ":");
            // Without the includeInactive flag, items hidden with "!" stay off the list until
            // something activates them.
            foreach (var c in view.ViewObject.GetComponentsInChildren<Behaviour>())
                screen.Append(" " + c.name + c switch
                {
                    Text text => "=" + text.text,
                    Slider slider => "=" + slider.value.ToString(CultureInfo.InvariantCulture),
                    Image img => (img.sprite ? "(" + img.sprite.name + ")" : "")
                        + (img.fillAmount < 1 ? "(fill " + img.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + ")" : "")
                        + (img.transform.position.x != 0 ? "(x " + img.transform.position.x.ToString("0", CultureInfo.InvariantCulture) + ")" : ""),
                    _ => "",
                });
            screen.AppendLine();
        }
        foreach (var line in Engine.Logged) screen.AppendLine("> " + line);
        // Clearing here means each screen shows only the log lines written since the previous one.
        Engine.Logged.Clear();
        return screen.ToString();
    }

    static GameObject CarPrefab(string name)
    {
        var car = Engine.Prefab(new GameObject(name));
        car.AddComponent<Collider>();
        // The controller gets its Rigidbody, head and engine sound here because
        // CarControllerV3.Update reads rigid on every frame.
        var head = new GameObject("carHead");
        head.transform.parent = car.transform;
        var controller = car.AddComponent<CarControllerV3>();
        controller.rigid = car.AddComponent<Rigidbody>();
        controller.carHead = head.transform;
        controller.engineSoundOn = car.AddComponent<AudioSource>();
        return car;
    }

    /// <summary>
    /// An object with component T, set up by init before its Awake; ui lays out its panel: btn, txt
    /// and img names make buttons, texts and images, a name ending in Slider a slider, "!" hides
    /// one and "{ }" holds its children.
    /// </summary>
    static T Add<T>(Action<T> init = null, string ui = null) where T : Component, new()
    {
        var go = new GameObject(typeof(T).Name);
        // Unity delays Awake on an inactive object, so init can fill fields before Awake reads
        // them; the panel is laid out before AddComponent because ViewMono.Awake takes child 0 as
        // the panel.
        go.SetActive(false);
        // The wrapping "!Panel{" makes the panel that first child and hides it, so every view
        // starts with nothing shown until ShowPanel.
        if (ui != null) Layout(go.transform, "!Panel{ " + ui + " }");
        var c = go.AddComponent<T>();
        init?.Invoke(c);
        // Awake runs here, before the next Add, so objects wake in the order the scene builders
        // add them.
        go.SetActive(true);
        return c;
    }

    static void Layout(Transform parent, string ui)
    {
        foreach (var word in ui.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Closes the innermost "{" by returning to the parent above it.
            if (word == "}") { parent = parent.parent; continue; }
            // Strips the markers from the name; a name that matches no rule below, such as Panel,
            // gets only a RectTransform.
            var go = new GameObject(word.Trim('!', '{'), typeof(RectTransform));
            go.transform.parent = parent;
            if (go.name.StartsWith("btn")) go.AddComponent<Button>();
            else if (go.name.StartsWith("txt")) go.AddComponent<Text>();
            else if (go.name.StartsWith("img")) go.AddComponent<Image>();
            else if (go.name.EndsWith("Slider")) go.AddComponent<Slider>();
            if (word.StartsWith("!")) go.SetActive(false);
            // Following words become children of this object until the matching "}", e.g. the six
            // imgSigned and btnSign items under the hidden imgSign.
            if (word.EndsWith("{")) parent = go.transform;
        }
    }

    static T Child<T>(Component view, string name) where T : Component
    {
        // Searches hidden objects too, so parts inside the hidden panel or a hidden item, such as
        // imgLoading, are found; a missing name makes First throw.
        return view.GetComponentsInChildren<T>(true).First(c => c.name == name);
    }

    static void Common()
    {
        Add<GameContext>(c => c.prefabs = cars);
        Add<SoundManager>(s => s.ResDir = "Sounds/");
    }

    static void Garage()
    {
        Common();
        Add<UIAnimation>();
        // Holds one inactive model per car, named after its prefab; CarsView and ShopView get this
        // transform, and MapView gets its object as carContatiner.
        var carPos = new GameObject("CarPos").transform;
        foreach (var car in cars)
        {
            var model = new GameObject(car.name);
            model.transform.parent = carPos;
            model.SetActive(false);
        }
        Add<MenuView>(ui: "btnPlay btnMore btnExit btnGame1 btnGame2");
        Add<CarsView>(v => v.CarPos = carPos,
            "txtCoins txtCarName txtCarClass txtPrice !imgLock !btnBuyCar btnPreCar btnNextCar"
            + " txtValue0 txtLevel0 txtCost0 btnUpgrade0 txtValue1 txtLevel1 txtCost1 btnUpgrade1"
            + " txtValue2 txtLevel2 txtCost2 btnUpgrade2 txtValue3 txtLevel3 txtCost3 btnUpgrade3"
            + " btnBack btnNext btnFreeCoins btnShop btnBonus btnShowSign btnRate btnShare btnRank btnAchievement btnSet btnGame1 btnGame2"
            + " !imgSign{ imgSigned1 imgSigned2 imgSigned3 imgSigned4 imgSigned5 imgSigned6"
            + " btnSign1 btnSign2 btnSign3 btnSign4 btnSign5 btnSign6 txtSignTime btnCloseSign }");
        Add<MapView>(v =>
        {
            v.carContatiner = carPos.gameObject;
            v.Load = Child<Image>(v, "imgLoading").gameObject;
            // Spreads the map buttons to local x 0, 200, 400 and 600; Screen prints the nonzero
            // ones as "(x 200)" and so on.
            for (int map = 0; map < 4; map++) Child<Button>(v, "btnMap" + map).transform.localPosition = new Vector3(200 * map, 0, 0);
        },
            "txtPlayerCoins txtPlayerTickets btnBack btnGetCoins btnGetTicket"
            + " imgSelectGameScene{ btnMap0 btnMap1 btnMap2 btnMap3 txtDistance0 txtDistance1 txtDistance2 txtDistance3 imgMapbg } btnPlay !imgLoading");
        Add<ShopView>(v => v.CarPos = carPos,
            "txtPlayerCoins txtPlayerTickets btnBack " + string.Join(" ", Enumerable.Range(0, 10).Select(i => "btnShopItem" + i)));
        Add<SetView>(v => { v.musicSlider = Child<Slider>(v, "musicSlider"); v.soundSlider = Child<Slider>(v, "soundSlider"); },
            "imgSet{ btnSound imgSound musicSlider soundSlider btnCloseSet }");
        Add<PopularizeView>(v =>
        {
            v.TGIcon = Child<Image>(v, "imgIcon");
            v.TGXc = Child<Image>(v, "imgXc");
            // Named sprites let the screen show which game icon and picture are set, e.g.
            // "imgIcon(iconGame2)".
            v.icons = Enumerable.Range(1, 3).Select(i => new Sprite { name = "iconGame" + i }).ToArray();
            v.xcs = Enumerable.Range(1, 3).Select(i => new Sprite { name = "adGame" + i }).ToArray();
        }, "imgIcon imgXc btnGame3 btnClose");
        Add<ShareView>(ui: "btnGame1 btnGame2 btnClose imgYesNo{ btnYes btnNo }");
        Add<TipView>(ui: "txtTip");
    }

    static void Race()
    {
        Common();
        Add<GamePlay>();
        // Handing over the prefab array is not enough: pools exist only after something calls
        // InitAllPool, and GetObject needs them.
        Add<PoolManager>(p => p.prefabs = new[] { fire });
        var cam = new GameObject("Camera");
        var camera = cam.AddComponent<Camera>();
        camera.enabled = false;
        cam.AddComponent<RadialBlurEffect2>();
        Add<RCC_Camera>(c => c.cam = camera);
        Add<InputSystem>();
        // Along the road: a coin every 25 m and a checkpoint every 500 m.
        for (int z = 25; z <= 2000; z += 25)
        {
            // Of the 80 spots from 25 m to 2000 m, the 4 at multiples of 500 m hold a checkpoint
            // in place of a coin, which leaves 76 coins.
            var go = new GameObject(z % 500 == 0 ? "CheckPoint" : "Coin");
            go.transform.position = new Vector3(0, 0, z);
            // A trigger collider lets the car pass through while the trigger scripts still detect
            // it.
            go.AddComponent<Collider>().isTrigger = true;
            if (z % 500 == 0) go.AddComponent<CheckPoint>().addTime = 100; else go.AddComponent<CoinsTrigger>();
        }
        // These names are the keys GameView.Awake reads from its dictionaries; txtCountDown starts
        // hidden, and btnGas and btnBrake respond to press and release rather than clicks.
        Add<GameView>(ui: "txtCoins txtDistance txtMaxDistance !txtCountDown imgFullTime btnGas btnBrake btnPause");
        Add<GameInfoView>(ui: "txtTime txtLap txtCars txtLimit1 txtLimit2 txtLimit3");
        Add<PauseView>(v =>
        {
            v.Load = Child<Image>(v, "imgLoading").gameObject;
            v.musicSlider = Child<Slider>(v, "musicSlider");
            v.soundSlider = Child<Slider>(v, "soundSlider");
        }, "imgPause{ btnResume btnShowSet btnRestart btnMenu btnSound imgSound btnBlur !imgBlur btnRank btnLevel btnGame1 btnGame2 }"
            + " !imgSet{ musicSlider soundSlider btnCloseSet } !imgLoading");
        Add<OverView>(ui: "txtCoins txtMaxDis btnRestart btnMenu btnRank btnLevel btnRate btnShare btnGame1 btnGame2 !imgRate{ btnClose btnRate2 }");
    }
}
