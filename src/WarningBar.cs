/*
 * Moves the bar to the given screen height, keeping its x and z. A coroutine then waits the given
 * seconds, runs the optional callback and destroys the bar, so each bar serves one warning.
 */
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 横向武器来临前的警告条，放在 Canvas 下。
/// </summary>
public class WarningBar : MonoBehaviour
{
    /// <summary>
    /// 在屏幕高度 screenY 处显示 time 秒，然后执行回调（可为空）并销毁自身。
    /// </summary>
    public void StartWarning(float screenY, float time, Action callBack)
    {
        transform.position = new Vector3(transform.position.x, screenY, transform.position.z);
        StartCoroutine(IE_Warning(time, callBack));
    }

    IEnumerator IE_Warning(float time, Action callBack)
    {
        yield return new WaitForSeconds(time);
        if (callBack != null)
        {
            callBack();
        }
        Destroy(gameObject);
    }
}
