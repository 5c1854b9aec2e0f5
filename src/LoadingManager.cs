using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// First scene. On the very first launch it unlocks the id 0 item in each clothing slot, then
/// always loads "Damo".
/// </summary>
public class LoadingManager : MonoBehaviour
{
    // Start is called before the first frame update ,Damo进入
    private void Start()
    {
        if (PlayerPrefs.GetInt("FirstPlay", 0) == 0)
        {
            //如果第一次玩，那么解锁所有最基础服饰
            PlayerPrefs.SetInt("Fashion0" + FashionProductType.Head + "isUnclock", 1);
            PlayerPrefs.SetInt("Fashion0" + FashionProductType.Body + "isUnclock", 1);
            PlayerPrefs.SetInt("Fashion0" + FashionProductType.LowerBody + "isUnclock", 1);
            // Set last, so the unlock step repeats if the app stops before this flag is written.
            PlayerPrefs.SetInt("FirstPlay", 1);
        }
        SceneManager.LoadScene("Damo");
    }
    // Update is called once per frame
    void Update()
    {
        
    }

}
