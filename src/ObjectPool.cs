/*
 * GetObj reuses a deactivated object filed under the prefab name plus "(Clone)" and otherwise
 * instantiates the prefab. RecycleObj deactivates an object and files it under its current name.
 * Reuse therefore works only while the object keeps the name Instantiate gave it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池（单例）。回收的物体按名字（预制体名 + "(Clone)"）存放，取同一预制体时复用。
/// </summary>
public class ObjectPool
{
    private static ObjectPool instance;
    private Dictionary<string, List<GameObject>> pool = new Dictionary<string, List<GameObject>>();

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
        if (pool.TryGetValue(prefab.name + "(Clone)", out List<GameObject> list))
        {
            //场景重新加载时被销毁的物体不再使用
            list.RemoveAll(o => o == null);
            if (list.Count > 0)
            {
                // The oldest recycled object comes back first. It keeps its last position and
                // state, because only SetActive is applied.
                GameObject obj = list[0];
                list.RemoveAt(0);
                obj.SetActive(true);
                return obj;
            }
        }
        return Object.Instantiate(prefab);
    }

    public void RecycleObj(GameObject obj)
    {
        obj.SetActive(false);
        if (!pool.ContainsKey(obj.name))
        {
            pool.Add(obj.name, new List<GameObject>());
        }
        pool[obj.name].Add(obj);
    }
}
