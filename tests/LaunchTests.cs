// Jobs 1 to 3: first launch, Damo on Ready, a run starting and spawning.
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void FirstLaunchUnlocksBaseOutfitsOnceAndLoadsDamo()
    {
        Launch();
        Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
        Assert.Equal(1, PlayerPrefs.GetInt("Fashion0HeadisUnclock"));
        Assert.Equal(1, PlayerPrefs.GetInt("Fashion0BodyisUnclock"));
        Assert.Equal(1, PlayerPrefs.GetInt("Fashion0LowerBodyisUnclock"));
        Assert.Equal(GameState.Ready, Level.gamestate);
        Assert.True(Level.P_GameStart.activeSelf);
    }

    [Fact]
    public void StartRunsTheTimerAndSpawnsWeapons()
    {
        Launch();
        StartRun();
        Host.Run(3f);
        Assert.Equal(GameState.Game, Level.gamestate);
        Assert.Equal("3s", UI.txt_time.text);
        Assert.True(Object.FindObjectsOfType<Enemy>().Count(e => e.eType == EnemyType.NormalWeapon && e.Moving) >= 2);
    }
}
