/*
 * Builds the leaderboard screen from a JSON string that the hosting page delivers through
 * GetRankBackCall. The string is parsed with Unity's JsonUtility into a JsonClassGrounp. On code
 * "0", the old rows are destroyed, one Leaderboard prefab row is created for each entry, and the
 * player's own rank is found by matching userName against GameData.instance.dgUID. That rank, or
 * an unranked message, is then written to txt_MyRanking.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using UnityEngine.UI;
/// <summary>
/// json变量解析类
/// </summary>
[Serializable]
public class JsonClass
{    
    public string dgUdid;//用户uid唯一标识
    public int rank;//用户排名
    public string userName;//用户名
    public int userHead;//用户头像
    public float userScore;//用户分数
}
/// <summary>
/// json组解析类
/// </summary>
[Serializable]
public class JsonClassGrounp
{    
    public string code;
    public JsonClass[] content;
    public string msg;
    /// <summary>
    /// 解析返回排行榜的字符串 ，返回所有用户的信息
    /// </summary>
    /// <param name="json"></param>
    /// <returns></returns>
    public static JsonClassGrounp Read(string json)
    {
        // JsonUtility fills fields by name, so the JSON keys must match code, content and msg
        // exactly; keys without a matching field are ignored.
        return JsonUtility.FromJson<JsonClassGrounp>(json);
    }   
}
/// <summary>
/// 排行榜脚本  
/// </summary>
public class GameRanking : MonoBehaviour 
{
    /// <summary>
    /// 储存玩家信息
    /// </summary>
    public JsonClass[] ranking;
    public JsonClass myRanking;
    /// <summary>
    /// 排行榜List
    /// </summary>
    public Transform RankingContent;
    public Text txt_MyRanking;
    public Text txt_Coin;
    /// <summary>
    /// Holds the rows created by the last load. It is null until the first successful load, which
    /// is why the cleanup below is wrapped in try/catch.
    /// </summary>
    List<GameObject> AllLeaderboard;
    private void OnEnable()
    {
        // The coin count is refreshed every time the panel is enabled.
        txt_Coin.text = GameData.Coin.ToString();
    }
    public void SetLeaderboard()
    {
        txt_MyRanking.text = XLocalization.Get("未进入排行榜");
    }
    /// <summary>
    /// Declared as extern calls into a JavaScript plugin linked into the WebGL build.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void getTodayRank();
    [DllImport("__Internal")]
    private static extern void getTotalRank();
    /// <summary>
    /// Called from the page with the ranking JSON.
    /// </summary>
    public void GetRankBackCall(string _rankInfo)
    {
        Debug.Log("排行榜字符串:" + _rankInfo);
        //解析字符串到类里
        JsonClassGrounp jsonClass = JsonClassGrounp.Read(_rankInfo);
        //jsonClass.content的长度为全部人数
        Debug.Log("JsonClass长度" + jsonClass.content?.Length);
        // On any code other than "0", the method stops before touching the rows, so the previous
        // board stays on screen.
        if(jsonClass.code != "0")
        {
            print("获取失败");
            return;
        }
            
        //每次获取排行榜钱都要销毁之前的，否则会越排越多
        try
        {
            // On the first load AllLeaderboard is null, so this foreach throws a
            // NullReferenceException, which the catch absorbs.
            foreach (GameObject item in AllLeaderboard)
            {
                Destroy(item);
            }
        }
        catch (Exception)
        {
            Debug.Log("AllLeaderboard为空");
        }
        AllLeaderboard = new List<GameObject>();//把list重新创建
        myRanking.rank = 0;


        foreach (JsonClass item in jsonClass.content)
        {
            Debug.Log($"排名:{item.rank}  用户名:{item.userName}  用户记录:{(int)item.userScore}");
            // The prefab is loaded from Resources for each row and parented to RankingContent, so
            // rows appear in the order of content.
            Leaderboard lb = Instantiate<GameObject>(Resources.Load<GameObject>("Prefabs/Leaderboard"), RankingContent).GetComponent<Leaderboard>();          
            AllLeaderboard.Add(lb.gameObject);
            // The score is truncated to an int for display; for example, 37.8 shows as "37".
            lb.SetBoard(item.rank.ToString(), item.userName, ((int)item.userScore).ToString());
            // With no stored userName (default "0"), the first entry whose score equals
            // GameData.RecordTime is taken as the player: its name becomes dgUID and is saved, and
            // the check just below then matches that same row. Example: with RecordTime 42, a row
            // scoring 42 named "abc" makes "abc" the player's name.
            if (PlayerPrefs.GetString("userName", "0") == "0")
            {
                if(item.userScore == GameData.RecordTime)
                {
                    GameData.instance.dgUID = item.userName;
                    PlayerPrefs.SetString("userName", GameData.instance.dgUID);
                }                                       
            }           
            if (item.userName == GameData.instance.dgUID)//判断是不是自己
            {
                // myRanking is reset on each load, so the player absent this time shows as unranked.
                myRanking.rank = item.rank;
            }
        }
        // A rank of 0 means no row matched dgUID; any other rank is formatted either for Chinese
        // or for other languages.
        if (myRanking.rank == 0)
            txt_MyRanking.text = XLocalization.Get("未进入排行榜");
        else
        {
            if (GameData.Lan == "zh")
                txt_MyRanking.text = "第   " + myRanking.rank + "   名";
            else
                txt_MyRanking.text = "No." + myRanking.rank;
        }
                
    }
}
