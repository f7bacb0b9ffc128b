/// <summary>
/// Enumerations shared by the presenters and other game code. Every enum except ViewEvent gives
/// each member an explicit value starting at 0. ViewEvent uses implicit numbering, so inserting a
/// member shifts the value of every member after it.
/// </summary>
public enum AdGetType
{
    Coins = 0
}

public enum BehaviorType
{
    Simulator = 0,
    Racing = 1,
    SemiArcade = 2,
    Drift = 3,
    Fun = 4,
    Custom = 5
}

public enum CameraType
{
    Left = 0,
    Right = 1,
    Center = 2,
    Back = 3,
    Forward = 4
}

/// <summary>
/// The presenters write this state: CarsViewPresenter sets CARSSELECT, GameViewPresenter PLAY,
/// PauseViewPresenter PAUSE and MenuViewPresenter HOME.
/// </summary>
public enum GameState
{
    HOME = 0,
    CARSSELECT = 1,
    PAUSE = 2,
    OVER = 3,
    PLAY = 4,
    LEVEL = 5
}

/// <summary>
/// What a view sends its presenter when a button is used.
/// </summary>
public enum ViewEvent
{
    /// <summary>
    /// Each presenter switches on these values in Execute; Back, Next, Game1 and Game2 are handled
    /// by several presenters, each in its own way.
    /// </summary>
    Back, Next, PreCar, NextCar, BuyCar, FreeCoins, OpenShop, Upgrade, Bonus, ShowSign, Sign,
    Rate, Share, Rank, Achievement, Set, Game1, Game2, Game3, Exit, MoreGame, SelectedMap,
    LoadScene, Shop, Sound, MusicVolueChange, SoundVolueChange, Resume, Restart, Blur, Gas,
    Brake, Pause, Full
}

public enum GameStateWLT
{
    NONE = 0,
    MENU = 1,
    EXIT = 2,
    PAUSE = 3,
    GAMEPLAY = 4,
    GAMEOVER = 5
}

public enum IndicatorsOn
{
    Off = 0,
    Right = 1,
    Left = 2,
    All = 3
}

public enum InputType
{
    Mobile = 0,
    Keyboard = 1
}

public enum PointType
{
    Hide = 0,
    Top = 1,
    Free = 2,
    BombBreak = 3,
    PlayerPos = 4,
    Medical = 5
}
