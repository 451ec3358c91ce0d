using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses copies of prefabs under Resources; an object is back in the pool once it is inactive.
/// </summary>
public class ObjectPool : Singleton<ObjectPool>
{
    private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    public GameObject Get(string path, string name, bool active)
    {
        string key = path + "/" + name;
        List<GameObject> items;
        if (!pool.TryGetValue(key, out items))
            pool[key] = items = new List<GameObject>();
        // Objects of an unloaded scene are destroyed and compare equal to null.
        items.RemoveAll(item => item == null);
        GameObject go = items.Find(item => !item.activeSelf);
        if (go == null)
        {
            go = Object.Instantiate(Resources.Load<GameObject>(key));
            items.Add(go);
        }
        go.SetActive(active);
        return go;
    }
}
