/*
 * Hides the GameObject this component is attached to when HidePanel is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArmorPanel : MonoBehaviour
{
    public ArmorPanel()
    {

    }
    public void HidePanel()
    {
        this.gameObject.SetActive(false);
    }
}
