/*
 * Instance caches the first T found in the scene, or else adds T to a new GameObject named after
 * the type. A destroyed instance compares equal to null, so the next access searches again.
 */
using UnityEngine;

/// <summary>
/// 单例基类：场景里已有的那个，没有就新建一个带T的GameObject
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T _Instance;

    public static T Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = FindObjectOfType<T>();
                if (_Instance == null)
                {
                    GameObject go = new GameObject(typeof(T).ToString());
                    _Instance = go.AddComponent<T>();
                }
            }
            return _Instance;
        }
    }
}
