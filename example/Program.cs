// The start: plays the Unity player's part. Loads the first scene, which loads "Damo", presses
// start as the start button would, runs the given seconds of game time (args[0], default 12)
// and prints what the scripts show each second.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        int seconds = args.Length > 0 ? int.Parse(args[0], CultureInfo.InvariantCulture) : 12;
        Host.SetScreen(1080, 1920);
        DamoScene.Register();
        Host.LoadScene("Loading");
        // LoadingManager loads "Damo" at the end of the first frame; Damo starts on the next.
        for (int i = 0; i < 3; i++)
        {
            Host.Frame();
        }
        Console.WriteLine("Damo: " + LevelManager.manager.gamestate + ", model " + GameData.model
            + ", coins " + UIManager.manager.txt_ReadyCoin.text + ", record " + UIManager.manager.txt_ReadyRecord.text
            + ", outfits " + UIManager.manager.txt_UnclockNum.text);

        // 开始按钮
        LevelManager.manager.SetGameState((int)GameState.Start);
        for (int s = 1; s <= seconds; s++)
        {
            Host.Run(1f);
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,3}s  state {1}  timer {2}  health {3:0.00}  coins {4}  falling {5}",
                s, LevelManager.manager.gamestate, UIManager.manager.txt_time.text, UIManager.manager.HealthImage.fillAmount,
                GameData.Coin, Falling()));
        }
        Console.WriteLine("end after " + seconds + " s");
    }

    // 正在下落的武器数
    static int Falling()
    {
        int n = 0;
        foreach (Enemy e in UnityEngine.Object.FindObjectsOfType<Enemy>())
        {
            if (e.eType == EnemyType.NormalWeapon && e.Moving && e.gameObject.activeInHierarchy)
            {
                n++;
            }
        }
        return n;
    }
}
