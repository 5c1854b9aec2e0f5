// First launch, Damo on Ready (language, device model, weapon table, start panel, outfits, sound), a run starting and spawning.
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void FirstLaunchUnlocksBaseOutfitsOnceAndLoadsDamo()
    {
        // The first launch marks FirstPlay and unlocks the Fashion0 head, body and lower body,
        // then Damo opens on Ready.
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

    [Fact]
    public void TheStartPlaysTheGivenSecondsAndPrintsEachOne()
    {
        // Console output is captured and put back in finally; with "2" the run prints a line per
        // second, the 2 s line showing timer 1s, and it ends with end after 2 s.
        System.IO.TextWriter console = System.Console.Out;
        System.IO.StringWriter output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        try { Program.Main(new[] { "2" }); }
        finally { System.Console.SetOut(console); }
        string[] lines = output.ToString().Split('\n');
        Assert.Contains(lines, l => l.StartsWith("Damo: Ready"));
        Assert.Contains(lines, l => l.StartsWith("  2s  state Game  timer 1s  health 1.00"));
        Assert.Contains("end after 2 s", lines.Last(l => l.Length > 0));
    }

    /// <summary>
    /// The aspect w/h picks the model: 1125/2436 ≈ 0.46 is iphoneX, 1536/2048 = 0.75 is ipad and
    /// 1080/1920 = 0.5625 is iphone, and each model sets the camera size, wall and ground.
    /// </summary>
    [Theory]
    [InlineData(1125, 2436, Model.iphoneX, 45.4f, 1.56f, 46f)]
    [InlineData(1536, 2048, Model.ipad, 32f, 0.94f, 32f)]
    [InlineData(1080, 1920, Model.iphone, 35.96f, 1.2f, 37f)]
    public void DeviceModelFromScreenAspectAdaptsCameraAndWalls(int w, int h, Model model, float size, float wallDownY, float groundY)
    {
        Host.SetScreen(w, h);
        Launch();
        Assert.Equal(model, GameData.model);
        Assert.Equal(size, Camera.main.orthographicSize, 3);
        Assert.Equal(wallDownY, Level.wall[0].localPosition.y, 3);
        Assert.Equal(groundY, Camera.main.transform.GetChild(0).localScale.y, 3);
    }

    [Fact]
    public void DamoOpensWithLanguageWeaponTableSavedProgressOutfitsAndSound()
    {
        // The UI culture is ja-JP only around Launch and is restored in finally, even if Launch
        // throws.
        CultureInfo ui = CultureInfo.CurrentUICulture;
        CultureInfo.CurrentUICulture = new CultureInfo("ja-JP");
        int today = System.DateTime.Now.Day;
        PlayerPrefs.SetInt("Coin", 120);
        PlayerPrefs.SetInt("RecordTime", 42);
        PlayerPrefs.SetInt("IsBGMMute", 1);
        PlayerPrefs.SetInt("DicHeadFashionID", 1);
        PlayerPrefs.SetInt("Fashion1HeadisUnclock", 1);
        PlayerPrefs.SetInt("DicBodyFashionID", 1);
        // The body try-out day is today, so Fashion1Body is worn; the lower body's day, today % 28
        // + 1, differs from today for every day 1 to 31, so the lower body falls back to Fashion0.
        PlayerPrefs.SetInt("Fashion1BodyTryOutTime", today);
        PlayerPrefs.SetInt("DicLowerBodyFashionID", 1);
        PlayerPrefs.SetInt("Fashion1LowerBodyTryOutTime", today % 28 + 1);
        try { Launch(); }
        finally { CultureInfo.CurrentUICulture = ui; }

        Assert.Equal("Japanese", XLocalization.language);
        Assert.Equal(new[] { 3 }, Level.HorWeapon);
        Assert.Equal(new[] { 0, 1, 4 }, Level.VerWeapon);
        Assert.Equal(new[] { 2 }, Level.EffectVerWeapon);
        Assert.Equal(6, GameData.FashionNum);
        Assert.Equal("120", UI.txt_ReadyCoin.text);
        Assert.Equal("42", UI.txt_ReadyRecord.text);
        // 4 of 6 matches the three base pieces plus the unlocked Fashion1 head, leaving out the
        // body on try-out.
        Assert.Equal("4/6", UI.txt_UnclockNum.text);
        Assert.Equal("Fashion1Head", Level.player.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Fashion1Body", ThePlayer.F_Body.sprite.name);
        Assert.Equal("Fashion0LeftThigh", ThePlayer.F_LeftThigh.sprite.name);
        // IsBGMMute 1 shows the second and fourth music toggles, while sound shows the first and
        // third.
        Assert.Equal(new[] { false, true, false, true }, UI.MusicOnOff.Select(g => g.activeSelf));
        Assert.Equal(new[] { true, false, true, false }, UI.SoundOnOff.Select(g => g.activeSelf));
        // Exactly one ground effect is active.
        Assert.Single(UI.effectGround, g => g.activeSelf);
    }

    [Fact]
    public void StartTakesHealthFromPrefsPlusArmourAndMakesPlateCopies()
    {
        PlayerPrefs.SetFloat("PlayerHealth", 50);
        PlayerPrefs.SetInt("DicbodyArmorId", 0);
        Launch();
        StartRun();
        Host.Run(1.1f);
        // Saved health 50 plus body armour id 0 gives 60, and the bar starts full.
        Assert.Equal(60, ThePlayer.health);
        Assert.Equal(1, UI.HealthImage.fillAmount, 3);
        // Each plate's renwu holds one copy of the player, tagged Plate and without a Player
        // component, while the real player keeps the Player tag.
        foreach (GameObject plate in new[] { Level.PlateGoldenBell, Level.PlateShadowlessHand, Level.PlateCure })
        {
            Transform renwu = plate.transform.Find("renwu");
            Assert.Equal(1, renwu.childCount);
            Transform copy = renwu.GetChild(0);
            Assert.Equal("Player(Clone)", copy.name);
            Assert.Equal("Plate", copy.tag);
            Assert.Null(copy.GetComponent<Player>());
        }
        Assert.Equal("Player", Level.player.tag);
    }

    /// <summary>
    /// True when some enemy with this weapon id is moving.
    /// </summary>
    static bool Spawned(int weaponId) => Object.FindObjectsOfType<Enemy>().Any(e => e.weaponId == weaponId && e.Moving);

    [Fact]
    public void WeaponsArriveOnScheduleAndSpeedUpAfterThirtySeconds()
    {
        Launch();
        StartRun();
        // No weapon 2 or 3 appears by 9.9 s; weapon 3 arrives by 10.2 s with a WarningBar under
        // Canvas, and weapon 2 by 15.2 s.
        Host.Run(9.9f);
        Assert.False(Spawned(2) || Spawned(3));
        Host.Run(0.3f);
        Assert.True(Spawned(3));
        Assert.Contains(Object.FindObjectsOfType<WarningBar>(), b => b.transform.parent.name == "Canvas");
        Assert.False(Spawned(2));
        Host.Run(5f);
        Assert.True(Spawned(2));
        // Oblique falling starts between 15.2 s and 20.2 s, and elasticity between 20.2 s and 25.2
        // s, with every speedLevel still 0.
        Assert.False(Level.isObliqueFalling);
        Host.Run(5f);
        Assert.True(Level.isObliqueFalling);
        Assert.False(Level.isElasticityFalling);
        Host.Run(5f);
        Assert.True(Level.isElasticityFalling);
        Assert.All(Object.FindObjectsOfType<Enemy>(), e => Assert.Equal(0, e.speedLevel));
        // By 31.2 s a moving knife has reached speedLevel 1 or more and a speed above 15.
        Host.Run(6f);
        Enemy knife = Object.FindObjectsOfType<Enemy>().First(e => e.weaponId == 0 && e.Moving);
        Assert.True(knife.speedLevel >= 1 && knife.speed > 15f);
    }

    [Fact]
    public void PooledWeaponReturnsToThePoolAfterEightSecondsAndIsReused()
    {
        Launch();
        StartRun();
        // Right after the start exactly one normal weapon is out, without a Child.
        Enemy first = Object.FindObjectsOfType<Enemy>().Single(e => e.eType == EnemyType.NormalWeapon);
        Assert.Null(first.Child);
        // It goes back to the pool between 7.9 s and 8.1 s and is out again by 14.1 s.
        Host.Run(7.9f);
        Assert.True(first.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.False(first.gameObject.activeSelf);
        Host.Run(6f);
        Assert.True(first.gameObject.activeSelf && first.Moving);
    }
}
