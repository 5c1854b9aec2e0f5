using UnityEngine;

/// <summary>
/// Empty behaviour; it holds no state and does nothing each frame.
/// </summary>
public class PropArmor : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
