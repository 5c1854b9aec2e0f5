// Joystick moving, pause / resume / restart, keys, user agreement, panels hiding, flicker.
using UnityEngine;
using Xunit;

public class ControlsTests : GameTest
{
    /// <summary>
    /// Writes the joystick's horizontal axis directly: in the test below, 1 moves the player right
    /// and -1 moves it left.
    /// </summary>
    static void Stick(float x) => UI.joystick.GetComponent<ETCJoystick>().axisX.axisValue = x;

    [Fact]
    public void JoystickMovesPlayerAtSavedSpeedAndGoldenBellBoundsIt()
    {
        PlayerPrefs.SetFloat("PlayerSpeed", 800);
        Launch();
        StartRun();
        float x0 = Level.player.transform.position.x;
        Stick(1);
        Host.Run(0.5f);
        // Saved speed 800 gives a velocity of 2 × 800 / 60 ≈ 26.67 at full stick, which covers
        // more than 5 units in 0.5 s.
        Assert.Equal(2 * 800 / 60f, ThePlayer.rb2D.velocity.x, 2);
        Assert.True(Level.player.transform.position.x > x0 + 5);

        // With the bell on, a player set at x = 17 is stopped at a bound and stays there, yet can
        // still move left.
        ThePlayer.isGoldenBell = true;
        Level.player.transform.position = new Vector3(17, 0, 0);
        Host.Run(0.1f);
        float bound = Level.player.transform.position.x;
        Host.Run(0.5f);
        Assert.Equal(0, ThePlayer.rb2D.velocity.x);
        Assert.Equal(bound, Level.player.transform.position.x, 3);
        Stick(-1);
        Host.Run(0.1f);
        Assert.True(Level.player.transform.position.x < bound);
    }

    [Fact]
    public void PauseFreezesAndShowsVolumesResumeContinuesRestartReloadsDamo()
    {
        PlayerPrefs.SetFloat("BGMVolume", 0.4f);
        PlayerPrefs.SetFloat("SoundVolume", 0.7f);
        Launch();
        StartRun();
        Host.Run(2f);
        // The 30 health lost before the pause must still be missing after resuming.
        ThePlayer.SetHealth(-30);
        Level.SetGameState((int)GameState.Pause);
        // A paused second leaves the timer at 2s, and the sliders show the saved 0.4 and 0.7.
        Host.Run(1f);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Level.P_GamePause.activeSelf);
        Assert.False(Level.P_Game.activeSelf);
        Assert.Equal(0.4f, UI.PauseMusic.value, 3);
        Assert.Equal(0.7f, UI.PauseSound.value, 3);
        Assert.Equal("2s", UI.txt_time.text);

        Level.SetGameState((int)GameState.Game);
        Host.Run(1f);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Level.P_Game.activeSelf && !Level.P_GamePause.activeSelf);
        // One running second after resuming gives 3s.
        Assert.Equal("3s", UI.txt_time.text);
        Assert.Equal(ThePlayer.d_health - 30, ThePlayer.health);

        LevelManager old = Level;
        // Restart builds a new LevelManager that opens on Ready with the start panel.
        Level.SetGameState((int)GameState.Restart);
        Host.Run(0.1f);
        Assert.NotSame(old, Level);
        Assert.Equal(GameState.Ready, Level.gamestate);
        Assert.True(Level.P_GameStart.activeSelf);
    }

    [Fact]
    public void KeysClearSavedDataRemakePlateCopiesAndStart()
    {
        Launch();
        PlayerPrefs.SetInt("Coin", 500);
        // Delete clears saved data, FirstPlay included.
        Host.PressKey(KeyCode.Delete);
        Host.Frame();
        Assert.False(PlayerPrefs.HasKey("Coin"));
        Assert.False(PlayerPrefs.HasKey("FirstPlay"));

        Transform renwu = Level.PlateCure.transform.Find("renwu");
        // G remakes the plate copy: after two presses renwu holds one child, a new object tagged
        // Plate.
        Host.PressKey(KeyCode.G);
        Host.Run(1.1f);
        Transform copy = renwu.GetChild(0);
        Host.PressKey(KeyCode.G);
        Host.Run(1.1f);
        Assert.Equal(1, renwu.childCount);
        Assert.NotSame(copy, renwu.GetChild(0));
        Assert.Equal("Plate", renwu.GetChild(0).tag);

        // F starts a run as the start button does.
        Host.PressKey(KeyCode.F);
        Host.Frame();
        Assert.Equal(GameState.Game, Level.gamestate);
        Assert.True(Level.P_Game.activeSelf);
    }

    [Fact]
    public void UserAgreementOpensAndClosesAndShopPanelsHide()
    {
        Launch();
        // The agreement panel follows the flag passed in.
        Level.SetUserAgreementEnable(true);
        Assert.True(Level.P_UserAgreement.activeSelf);
        Level.SetUserAgreementEnable(false);
        Assert.False(Level.P_UserAgreement.activeSelf);

        // Each shop panel hides through its own HidePanel.
        ArmorPanel armor = Level.P_GameArmor.GetComponent<ArmorPanel>();
        FashionPanel fashion = Level.P_GameFashion.GetComponent<FashionPanel>();
        Level.SetArmorPanelEnable(true);
        Assert.True(Level.P_GameArmor.activeSelf);
        armor.HidePanel();
        Assert.False(Level.P_GameArmor.activeSelf);
        Level.SetFashingEnable(true);
        Assert.True(Level.P_GameFashion.activeSelf);
        fashion.HidePanel();
        Assert.False(Level.P_GameFashion.activeSelf);
    }

    [Fact]
    public void FlickerBlinksEveryThreeTenthsOfRealTimeEvenWhenPaused()
    {
        Launch();
        StartRun();
        GameObject go = new GameObject("Blink");
        SpriteRenderer sprite = go.AddComponent<SpriteRenderer>();
        go.AddComponent<flicker>();
        // With the game paused, the blink still follows real time: hidden at first and at 0.25 s,
        // shown at 0.35 s, and hidden again at 0.65 s.
        Level.SetGameState((int)GameState.Pause);
        Host.Frame();
        Assert.False(sprite.enabled);
        Host.Run(0.25f);
        Assert.False(sprite.enabled);
        Host.Run(0.1f);
        Assert.True(sprite.enabled);
        Host.Run(0.3f);
        Assert.False(sprite.enabled);
    }
}
