using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps hidden objects by name for reuse.
/// </summary>
public class QPool : MonoBehaviour
{
    public static QPool instance;
    private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

    void Awake() {
        instance = this;
    }

    public void To(GameObject obj, string name) {
        obj.SetActive(false);
        obj.transform.SetParent(transform);
        if (!pool.ContainsKey(name)) {
            pool[name] = new List<GameObject>();
        }
        pool[name].Add(obj);
    }

    /// <summary>
    /// A kept object, shown again; else a new one of the Resources layout of that name, if any.
    /// </summary>
    public GameObject Get(string name) {
        List<GameObject> list;
        if (pool.TryGetValue(name, out list) && list.Count > 0) {
            GameObject obj = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
            obj.SetActive(true);
            return obj;
        }

        GameObject prefab = Resources.Load<GameObject>(name);
        return null == prefab ? null : Instantiate(prefab);
    }
}
