/*
 * Fills one leaderboard row with the rank, the user name and the record followed by an "s", and
 * turns on badges for the top three.
 */
using UnityEngine;
using UnityEngine.UI;

public class Leaderboard : MonoBehaviour
{
    public int Ranking;
    public GameObject[] Num;
    public Text txt_Ranking, UserName, UserRecord;
    // Start is called before the first frame update
    void Start()
    {

    }
    public void SetBoard(string _ranking, string _userName, string _userRecord)
    {
        Ranking= int.Parse(_ranking);
        txt_Ranking.text = Ranking.ToString();
        if (Ranking <= 3)
        {
            // Ranks 1 to 3 switch on Num[0] to Num[2], so Num needs three entries and ranks must
            // start at 1.
            Num[Ranking-1].SetActive(true);
            txt_Ranking.color = Color.yellow;
        }
        else
        {
            txt_Ranking.color = Color.white;
        }
            
        UserName.text = _userName;
        UserRecord.text = _userRecord+"s";
    }
}
