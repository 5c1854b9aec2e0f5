// Ranking panel and page callback, settings, tuning panel, prompt dialog, XLocalization.
using System.Linq;
using UnityEngine;
using Xunit;

public class PanelTests : GameTest
{
    /// <summary>
    /// One successful answer (code "0") with ranks 1, 2 and 4; the row named Me is the player's,
    /// and its score 50.7 is shown as 50s.
    /// </summary>
    const string Rows = "{\"code\":\"0\",\"msg\":\"\",\"content\":[" +
        "{\"dgUdid\":\"a\",\"rank\":1,\"userName\":\"Ann\",\"userHead\":0,\"userScore\":50.7}," +
        "{\"dgUdid\":\"b\",\"rank\":2,\"userName\":\"Me\",\"userHead\":0,\"userScore\":42}," +
        "{\"dgUdid\":\"c\",\"rank\":4,\"userName\":\"Bob\",\"userHead\":0,\"userScore\":30}]}";

    /// <summary>
    /// The ranking rows, in their order under RankingContent.
    /// </summary>
    static Leaderboard[] Board()
    {
        Transform content = UI.gameRanking.RankingContent;
        return Enumerable.Range(0, content.childCount).Select(i => content.GetChild(i).GetComponent<Leaderboard>()).ToArray();
    }

    [Fact]
    public void RankingShowsCoinsThenThePagesRowsAndMyRankAndIgnoresAFailedAnswer()
    {
        PlayerPrefs.SetInt("Coin", 120);
        PlayerPrefs.SetInt("RecordTime", 42);
        Launch();
        XLocalization.language = "Chinese";
        Level.SetRankingPanelEnable(true);
        Assert.True(Level.P_GameRanking.activeSelf);
        // Before any answer, the panel shows the saved coins and the Chinese not-ranked text.
        Assert.Equal("120", UI.gameRanking.txt_Coin.text);
        Assert.Equal("未进入排行榜", UI.gameRanking.txt_MyRanking.text);

        GameObject.Find("GameRanking").SendMessage("GetRankBackCall", Rows);
        Leaderboard[] rows = Board();
        Assert.Equal(new[] { "Ann", "Me", "Bob" }, rows.Select(r => r.UserName.text));
        Assert.Equal(new[] { "50s", "42s", "30s" }, rows.Select(r => r.UserRecord.text));
        // Medal icons: rank 1 shows Num[0], rank 2 shows Num[1], and rank 4 shows none.
        Assert.True(rows[0].Num[0].activeSelf && rows[1].Num[1].activeSelf);
        Assert.DoesNotContain(rows[2].Num, n => n.activeSelf);
        // My rank 2 comes from the Me row, whose name is also saved as userName.
        Assert.Equal("第   2   名", UI.gameRanking.txt_MyRanking.text);
        Assert.Equal("Me", PlayerPrefs.GetString("userName"));

        // A code of "1" marks a failed answer: after a frame the rows and my rank are unchanged,
        // and Zed never appears.
        GameObject.Find("GameRanking").SendMessage("GetRankBackCall", Rows.Replace("\"code\":\"0\"", "\"code\":\"1\"").Replace("Me", "Zed"));
        Host.Frame();
        Assert.Equal(new[] { "Ann", "Me", "Bob" }, Board().Select(r => r.UserName.text));
        Assert.Equal("第   2   名", UI.gameRanking.txt_MyRanking.text);
    }

    [Fact]
    public void MuteButtonsAndVolumeSlidersAreRememberedAfterARestart()
    {
        Launch();
        // Passing true mutes: the on/off toggles flip and the music source is muted.
        UI.SoundButtonClick(true);
        UI.MusicButtonClick(true);
        Assert.True(UI.SoundOnOff[1].activeSelf && UI.SoundOnOff[3].activeSelf && !UI.SoundOnOff[0].activeSelf);
        Assert.True(UI.MusicOnOff[1].activeSelf && !UI.MusicOnOff[2].activeSelf);
        Assert.True(AudioController._instance.GetComponent<AudioSource>().mute);
        Level.SetSettingPanelEnable(true);
        // Assigning a slider's value calls no handler, so setMusic and setSound are called with
        // the slider's object.
        UI.SettingMusic.value = 0.25f;
        UI.setMusic(UI.SettingMusic.gameObject);
        UI.SettingSound.value = 0.5f;
        UI.setSound(UI.SettingSound.gameObject);
        Assert.Equal(0.25f, AudioController._instance.GetComponent<AudioSource>().volume);

        // After a restart the music still plays, muted, at 0.25, and the toggles and sliders show
        // the saved choices.
        Level.SetGameState((int)GameState.Restart);
        Host.Run(0.1f);
        AudioSource bgm = AudioController._instance.GetComponent<AudioSource>();
        Assert.True(bgm.mute && bgm.isPlaying);
        Assert.Equal(0.25f, bgm.volume);
        Assert.True(UI.MusicOnOff[3].activeSelf && !UI.MusicOnOff[0].activeSelf);
        Assert.True(UI.SoundOnOff[1].activeSelf && !UI.SoundOnOff[2].activeSelf);
        Level.SetSettingPanelEnable(true);
        Assert.Equal(0.25f, UI.SettingMusic.value);
        Assert.Equal(0.5f, UI.SettingSound.value);

        // Passing false unmutes the music and turns its toggles back.
        UI.MusicButtonClick(false);
        Assert.False(bgm.mute);
        Assert.True(UI.MusicOnOff[0].activeSelf && !UI.MusicOnOff[1].activeSelf);
    }

    [Fact]
    public void TuningPanelShowsStoredOrDefaultValuesAndSavingAppliesThem()
    {
        PlayerPrefs.SetFloat("PlayerSpeed", 1500);
        Launch();
        SetAsset panel = UI.transform.Find("SetAsset").GetComponent<SetAsset>();
        panel.gameObject.SetActive(true);
        // The saved 1500 is shown; health 300 and weapon size 1.5 are defaults, the latter
        // formatted in the current culture.
        Assert.Equal("1500", panel.PlayerSpeed.text);
        Assert.Equal("300", panel.PlayerHealth.text);
        Assert.Equal(1.5f.ToString(), panel.WeaponSize.text);

        panel.PlayerSize.text = "2";
        // SetAssetInfo scales the player to 2 on x and y, keeps z at 1, saves the size and leaves
        // the speed at 1500.
        panel.SetAssetInfo();
        Assert.Equal(new Vector3(2, 2, 1), Level.player.transform.localScale);
        Assert.Equal(2f, PlayerPrefs.GetFloat("PlayerSize"));
        Assert.Equal(1500f, PlayerPrefs.GetFloat("PlayerSpeed"));

        panel.HeadMass.text = "9";
        panel.LeftFootMass.text = "0.25";
        // SetPlayerAsset sets each body part's Rigidbody2D mass from its field and saves it.
        panel.SetPlayerAsset();
        Assert.Equal(9f, ThePlayer.head.GetComponent<Rigidbody2D>().mass);
        Assert.Equal(0.25f, ThePlayer.LeftFoot.GetComponent<Rigidbody2D>().mass);
        Assert.Equal(9f, PlayerPrefs.GetFloat("HeadMass"));
    }

    [Fact]
    public void PromptLayoutsHideThenRunTheButtonsCallbackWhichMayOpenTheNextPrompt()
    {
        Launch();
        Prompting prompt = UI.prompt;
        string ran = null;
        // Without the last argument the prompt offers purchasing and cancel; purchasing hides it
        // and then runs its callback, which here opens a second prompt with only ok.
        prompt.Show("buy?", () => prompt.Show("ok", () => ran = "ok"), () => ran = "cancel");
        Assert.True(prompt.purchasingButton.gameObject.activeSelf && prompt.cancelButton.gameObject.activeSelf);
        Assert.False(prompt.okButton.gameObject.activeSelf);
        Assert.Equal("buy?", prompt.promptingText.text);
        prompt.PurchasingButtonOnClick();
        Assert.True(prompt.gameObject.activeSelf);
        Assert.Equal("ok", prompt.promptingText.text);
        Assert.True(prompt.okButton.gameObject.activeSelf);
        Assert.False(prompt.cancelButton.gameObject.activeSelf || prompt.purchasingButton.gameObject.activeSelf);
        // Ok runs the second callback and leaves the prompt hidden.
        prompt.OkButtonOnClick();
        Assert.Equal("ok", ran);
        Assert.False(prompt.gameObject.activeSelf);

        // With true the prompt offers ok and cancel instead.
        prompt.Show("sure?", () => ran = "ok2", () => ran = "no", true);
        Assert.True(prompt.okButton.gameObject.activeSelf && prompt.cancelButton.gameObject.activeSelf);
        Assert.False(prompt.purchasingButton.gameObject.activeSelf);
        prompt.CancelButtonOnClick();
        Assert.Equal("no", ran);
        Assert.False(prompt.gameObject.activeSelf);
        // Ok after cancel runs neither callback, so ran stays "no".
        prompt.OkButtonOnClick();
        Assert.Equal("no", ran);
    }

    [Fact]
    public void LocalizationGivesTheKeyInChineseTheTableInEnglishAndTheKeyWhenUnknown()
    {
        Launch();
        XLocalization.language = "Chinese";
        // Chinese returns the key itself, English looks the key up, and an unknown key comes back
        // unchanged.
        Assert.Equal("金币不足", XLocalization.Get("金币不足"));
        XLocalization.language = "English";
        Assert.Equal("Not enough coins", XLocalization.Get("金币不足"));
        Assert.Equal("没有这个键", XLocalization.Get("没有这个键"));
        Level.SetRankingPanelEnable(true);
        // The ranking panel's not-ranked text follows the English setting.
        Assert.Equal("Not ranked", UI.gameRanking.txt_MyRanking.text);
    }
}
