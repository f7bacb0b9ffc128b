using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Copies of the prefabs by name; an inactive copy is used again before a new one is made
/// </summary>
public class PoolManager : MonoBehaviour {
    public static PoolManager Instance;
    public GameObject[] prefabs;
    private Dictionary<string, List<GameObject>> pools;

    void Awake() {
        Instance = this;
    }

    public void InitAllPool() {
        pools = new Dictionary<string, List<GameObject>>();
        foreach (var prefab in prefabs) {
            pools[prefab.name] = new List<GameObject>();
        }
    }

    public GameObject GetObject(string name) {
        List<GameObject> pool = pools[name];
        GameObject go = pool.Find(o => !o.activeSelf);
        if (go == null) {
            go = Instantiate(System.Array.Find(prefabs, p => p.name == name));
            pool.Add(go);
        }
        go.SetActive(true);
        return go;
    }
}
