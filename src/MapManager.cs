/*
 * Creates Map objects for ids 0 to 3, makes map 0 the current one, and can return the best
 * distance across all of them.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapManager {
    public static MapManager Instance;
    public Map currentMap;
    public List<Map> mapList = new List<Map>();

    public MapManager() {
        Instance = this;
        for (int i = 0; i < 4; i++) {
            mapList.Add(new Map(i));
        }

        currentMap = mapList[0];
    }

    /// <summary>
    /// Returns 0 when no map has a recorded distance.
    /// </summary>
    public int MaxDis() {
        int max = 0;
        for (int i = 0; i < mapList.Count; i++) {
            if (mapList[i].MaxDistance > max)
                max = mapList[i].MaxDistance;
        }

        return max;
    }
}
