using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池（单例）。按预制体回收与复用其副本。
/// </summary>
public class ObjectPool
{
    private static ObjectPool instance;
    //预制体 -> 已回收的副本
    private Dictionary<GameObject, List<GameObject>> pool = new Dictionary<GameObject, List<GameObject>>();
    //副本 -> 其预制体
    private Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

    public static ObjectPool GetInstance()
    {
        if (instance == null)
        {
            instance = new ObjectPool();
        }
        return instance;
    }

    public GameObject GetObj(GameObject prefab)
    {
        if (pool.TryGetValue(prefab, out List<GameObject> list))
        {
            //场景重新加载时被销毁的副本不再使用
            list.RemoveAll(o => o == null);
            if (list.Count > 0)
            {
                GameObject obj = list[0];
                list.RemoveAt(0);
                obj.SetActive(true);
                return obj;
            }
        }
        GameObject newObj = Object.Instantiate(prefab);
        prefabOf[newObj] = prefab;
        return newObj;
    }

    public void RecycleObj(GameObject obj)
    {
        obj.SetActive(false);
        GameObject prefab = prefabOf[obj];
        if (!pool.ContainsKey(prefab))
        {
            pool.Add(prefab, new List<GameObject>());
        }
        pool[prefab].Add(obj);
    }
}
