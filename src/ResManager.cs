using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads resources by path once and keeps them until UnLoadAll.
/// </summary>
public class ResManager {
    public static ResManager Instance;
    private Dictionary<string, Object> loaded = new Dictionary<string, Object>();

    public ResManager() {
        Instance = this;
    }

    public Object LoadPrefab(string path) {
        Object res;
        if (!loaded.TryGetValue(path, out res)) {
            res = Resources.Load(path);
            loaded[path] = res;
        }
        return res;
    }

    public void UnLoadAll() {
        loaded.Clear();
    }
}
