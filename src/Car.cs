/*
 * Models one car's settings and upgrade progress. The constructor reads the car's name from the
 * GameContext prefab at index id, its class and price from GameData, and its lock flag and four
 * upgrade levels from PlayerPrefs. Each saved key is a constant prefix followed by the id, so car
 * 3's speed level lives under "INT_SPEEDLEVEL3". Each level setter writes back to that same key.
 * The Current and Next stat and cost properties look up GameData tables as [id][level].
 */
using UnityEngine;
using PreviewLabs;

/// <summary>
/// 车的基本配置
/// </summary>
public class Car {
    public const string STR_CARACTIVE = "C.active";
    public const string INT_SPEEDLEVEL = "INT_SPEEDLEVEL";
    public const string INT_BRAKELEVEL = "INT_BRAKELEVEL";
    public const string INT_FUELLEVEL = "INT_FUELLEVEL";
    public const string INT_ACCLEVEL = "INT_ACCLEVEL";

    public CarLevel carLevel;
    public float currentFuel; //燃油
    public float brakePower; //制动器
    public float enginePower; //动力
    public int id;
    private bool locked;
    private int fuelLevel;
    private int speedLevel;
    private int brakeLevel;
    private int accLevel;
    public float maxSteerAngle;
    public string name;
    public int price;



    /// <summary>
    /// Needs GameContext.gameContext to be set already, with a prefab at index id, and GameData
    /// tables that have a row for id.
    /// </summary>
    public Car(int id) {
        this.id = id;
        name = GameContext.gameContext.prefabs[id].name;

        carLevel = (CarLevel)GameData.CarLevel[id];
        // With no saved value the car counts as locked, so it stays locked until Locked is set to
        // false.
        locked = PlayerPrefs.GetBool(STR_CARACTIVE + id, true);
        speedLevel = PlayerPrefs.GetInt(INT_SPEEDLEVEL + id, 0);
        brakeLevel = PlayerPrefs.GetInt(INT_BRAKELEVEL + id, 0);
        fuelLevel = PlayerPrefs.GetInt(INT_FUELLEVEL + id, 0);
        accLevel = PlayerPrefs.GetInt(INT_ACCLEVEL + id, 0);
        price = GameData.price[id];
    }

    /// <summary>
    /// Flushes right after saving so the unlock is kept at once; the level setters below save
    /// without calling Flush.
    /// </summary>
    public bool Locked {
        get { return locked; }
        set {
            locked = value;
            PlayerPrefs.SetBool(STR_CARACTIVE + id, value);
            PlayerPrefs.Flush();
        }
    }

    public int SpeedLevel {
        get { return speedLevel; }
        set {
            speedLevel = value;
            PlayerPrefs.SetInt(INT_SPEEDLEVEL + id, value);
            
        }
    }

    public int BrakeLevel {
        get { return brakeLevel; }
        set {
            brakeLevel = value;
            PlayerPrefs.SetInt(INT_BRAKELEVEL + id, value);
        }
    }

    public int FuelLevel {
        get { return fuelLevel; }
        set {
            fuelLevel = value;
            PlayerPrefs.SetInt(INT_FUELLEVEL + id, value);
        }
    }

    public int AccLevel {
        get { return accLevel; }
        set {
            accLevel = value;
            PlayerPrefs.SetInt(INT_ACCLEVEL + id, value);
        }
    }

    /// <summary>
    /// A level of 10 or above counts as fully upgraded; the same cutoff is used for all four stats.
    /// </summary>
    public bool SpeedMax {
        get { return speedLevel >= 10; }
    }

    public bool FuelMax {
        get { return fuelLevel >= 10; }
    }

    public bool BrakeMax
    {
        get { return brakeLevel >= 10; }
    }

    public bool AccMax
    {
        get { return accLevel >= 10; }
    }

    /// <summary>
    /// The upgrade cost is indexed by the current level, so at speedLevel 2 it reads
    /// upMaxSpeed[id][2], the price of reaching level 3.
    /// </summary>
    public int NextSpeedCoins {
        get { return GameData.upMaxSpeed[id][speedLevel]; }
    }

    public int NextBrakeCoins
    {
        get { return GameData.upBrake[id][brakeLevel]; }
    }

    public int NextFuelCoins {
        get { return GameData.upFuel[id][fuelLevel]; }
    }

    public int NextAccCoins {
        get { return GameData.upAcc[id][accLevel]; }
    }

    public float CurrentMaxSpeed
    {
        get { return GameData.carSpeed[id][speedLevel]; }
    }
    /// <summary>
    /// Reads the entry one level ahead to preview an upgrade; at level 0 it shows carSpeed[id][1].
    /// </summary>
    public float NextMaxSpeed {
        get { return GameData.carSpeed[id][speedLevel+1]; }
    }

    public float CurrentBrake { get { return GameData.carBrake[id][brakeLevel]; } }
    public float NextBrake { get { return GameData.carBrake[id][brakeLevel + 1]; } }

    public float CurrentFuel { get { return GameData.carFuel[id][fuelLevel]; } }
    public float NextFuel { get { return GameData.carFuel[id][fuelLevel + 1]; } }

    public float CurrentAcc { get { return GameData.carAcc[id][accLevel]; } }
    public float NextAcc { get { return GameData.carAcc[id][accLevel + 1]; } }

}
