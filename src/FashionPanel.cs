/*
 * Hides the GameObject this component is attached to when HidePanel is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class FashionPanel : MonoBehaviour
{
    public FashionPanel()
    {

    }
    public void HidePanel()
    {
        this.gameObject.SetActive(false);
    }
}
