/*
 * Holds one map's lock flag, best distance and star count, loaded from PlayerPrefs keys made of a
 * prefix plus the map id. Stars and distance only ever go up, and the setters save without
 * flushing.
 */
using UnityEngine;
using PreviewLabs;
public class Map {
    public const string STR_MAPLOCKED = "STR_MAPLOCKED";
    public const string STR_MAXDISTANCE = "STR_MAXDISTANCE";
    public const string STR_STAR = "STR_STAR";

    private int id;
    private bool locked;
    private int maxDistance;
    private int starNum;

    public Map(int id) {
        this.id = id;
        // With no saved value the map counts as locked.
        locked = PlayerPrefs.GetBool(STR_MAPLOCKED + id,true);
        starNum = PlayerPrefs.GetInt(STR_STAR + id, 0);
        maxDistance = PlayerPrefs.GetInt(STR_MAXDISTANCE + id, 0);
    }

    public bool Locked {
        get { return locked; }
        // Setting the same value again skips the write.
        set { 
            if (locked == value)
                return;
            locked = value;
            PlayerPrefs.SetBool(STR_MAPLOCKED + Id, value);
        }
    }

    public int Id {
        get { return id; }
    }

    public int StarNum {
        get { return starNum; }
        set {
            // A lower star count is ignored: after 2, setting 1 keeps 2.
            if (value > starNum) {
                starNum = value;
                PlayerPrefs.SetInt(STR_STAR + id, value);
            }
        }
    }

    public int MaxDistance {
        get { return maxDistance; }
        set {
            // Only a new best is stored; a shorter run leaves the record unchanged.
            if (value > maxDistance) {
                maxDistance = value;
                PlayerPrefs.SetInt(STR_MAXDISTANCE + id, maxDistance);
            }
        }
    }
}
