/*
 * Blinks this object's SpriteRenderer every 0.3 real-time seconds, ignoring Time.timeScale. The
 * loop starts once in Start, so it stops for good when the object is disabled.
 */
using UnityEngine;
using System.Collections;

public class flicker : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
        StartCoroutine(FlickerTransform());        
    }

    private IEnumerator FlickerTransform()
    {
        while (true)
        {
            if (transform.GetComponent<SpriteRenderer>().enabled)
            {
                transform.GetComponent<SpriteRenderer>().enabled = false;
            }
            else
            {
                transform.GetComponent<SpriteRenderer>().enabled = true;
            }
            yield return new WaitForSecondsRealtime(0.3f);
        }        
    }
}
