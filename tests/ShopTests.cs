// Game over, armour shop, outfit shop, coin shop.
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Captured once as the day of the month, because the reward and try-out keys store only the
    /// day number.
    /// </summary>
    static readonly int Today = System.DateTime.Now.Day;

    /// <summary>Plays a run for the given seconds, then dies and waits for the fail panel (1.5 s later).</summary>
    static void PlayAndDie(float seconds)
    {
        StartRun();
        Host.Run(seconds);
        // A large negative health value guarantees death, whatever armour is worn.
        ThePlayer.SetHealth(-1000);
        // 1.6 s covers the 1.5 s delay before the fail panel appears.
        Host.Run(1.6f);
    }

    /// <summary>
    /// Sets the Restart state and lets 0.1 s pass so the level resets before the next step.
    /// </summary>
    static void Restart()
    {
        Level.SetGameState((int)GameState.Restart);
        Host.Run(0.1f);
    }

    /// <summary>
    /// Press, move and release each get their own frame so the input is sampled at every step;
    /// screen y grows upward, so toY greater than fromY is an upward swipe.
    /// </summary>
    static void Swipe(float fromY, float toY)
    {
        Host.SetMouse(true, new Vector3(500, fromY, 0));
        Host.Frame();
        Host.SetMouse(true, new Vector3(500, toY, 0));
        Host.Frame();
        Host.SetMouse(false, new Vector3(500, toY, 0));
        Host.Frame();
    }

    // ---- game over ----

    [Fact]
    public void GameOverKeepsOnlyALongerRecordAndPaysSqrtCoins()
    {
        Launch();
        PlayAndDie(15f); // the timer stops at the fail panel: 16.5 s
        Assert.True(Level.P_GameFaild.activeSelf);
        Assert.Equal("16S", UI.txt_FaildTime.text);
        Assert.Equal("30", UI.txt_FaildCoin.text); // (int)sqrt(16 * 60)
        // Coins start at 0, so the balance equals the payout: sqrt(16 × 60) = 30.98, truncated to
        // 30.
        Assert.Equal(30, GameData.Coin);
        Assert.Equal(16, GameData.RecordTime);

        Restart();
        // The ready screen shows the stored record in whole seconds.
        Assert.Equal("16", UI.txt_ReadyRecord.text);
        PlayAndDie(3f); // 4.5 s
        // A 4.5 s run pays (int)sqrt(240) = 15, making the balance 45; the record stays 16 because
        // only a longer time replaces it.
        Assert.Equal(30 + 15, GameData.Coin); // (int)sqrt(4 * 60)
        Assert.Equal(16, GameData.RecordTime);
    }

    [Fact]
    public void InterstitialOnFailuresOneAndElevenOnlyAndNeverWithAdsRemoved()
    {
        Launch();
        // Indexed by failure number 1 to 11; index 0 is unused.
        int[] playsAfter = new int[12];
        for (int failure = 1; failure <= 11; failure++)
        {
            // Only the first run waits for the ad weights to load; the later runs die at once, but
            // each still waits the 1.5 s fail delay.
            PlayAndDie(failure == 1 ? 3.5f : 0f); // the hub reads its remote params 3 s after Awake
            playsAfter[failure] = Object.FindObjectOfType<AdmobInterManager>().playCount;
            Restart();
        }
        // The count is 1 from failures 1 through 10 and rises to 2 on failure 11, so the
        // interstitial plays on the first and the eleventh failure only.
        Assert.Equal(1, playsAfter[1]);
        Assert.Equal(1, playsAfter[10]);
        Assert.Equal(2, playsAfter[11]);
        Assert.Equal(1, PlayerPrefs.GetInt("FaildTime"));

        // With ads removed, the twelfth failure plays nothing and leaves the FaildTime counter at
        // 1, so the counter does not advance either.
        GameData.instance.RemoveADS = true;
        PlayAndDie(0f);
        Assert.Equal(2, Object.FindObjectOfType<AdmobInterManager>().playCount);
        Assert.Equal(1, PlayerPrefs.GetInt("FaildTime"));
    }

    /// <summary>Parts (of three) on a trial of outfit <paramref name="id"/> for today.</summary>
    static int Trials(int id)
    {
        int n = 0;
        foreach (string part in new[] { "Head", "Body", "LowerBody" })
            if (PlayerPrefs.GetInt("Fashion" + id + part + "isTryOut") == 1 && PlayerPrefs.GetInt("Fashion" + id + part + "TryOutTime") == Today)
                n++;
        return n;
    }

    [Fact]
    public void RewardBarGrantsOneTrialAtTheTenTwentyAndThirtySecondTiersAtMostThreeADay()
    {
        // Three rewards counted on another day do not count today.
        PlayerPrefs.SetInt("TodayRewardNumber", 3);
        // Today % 28 + 1 always lands in 1 to 28 and never equals Today; for example, day 28 gives
        // 1 and day 5 gives 6.
        PlayerPrefs.SetInt("RewardTime", Today % 28 + 1);
        Launch();
        // The 0.5 s shortfall from the 10 s mark appears as "1S", and no trial is granted.
        PlayAndDie(8f); // 9.5 s: short of the 10 s mark
        Assert.Equal("1S", UI.txt_FaildDifference.text);
        Host.Run(3.5f);
        Assert.Equal(0, Trials(0) + Trials(1));

        // Runs of 10, 20 and 30 s end at 11.5, 21.5 and 31.5 s, each past the next tier, so each
        // grants one trial part of outfit 1.
        float[] play = { 10f, 20f, 30f };
        for (int tier = 0; tier < 3; tier++)
        {
            Restart();
            PlayAndDie(play[tier]);
            Assert.Equal(XLocalization.Get("已获得奖励"), UI.txt_FaildDifference.text);
            Host.Run(3.5f);
            Assert.Equal(0, Trials(0)); // outfit 0 is owned since the first launch: no reward
            Assert.Equal(tier + 1, Trials(1));
            // The stale count of 3 was reset because RewardTime named another day; it now climbs
            // 1, 2, 3 and RewardTime becomes Today.
            Assert.Equal(tier + 1, PlayerPrefs.GetInt("TodayRewardNumber"));
            Assert.Equal(Today, PlayerPrefs.GetInt("RewardTime"));
        }

        Restart();
        // A fourth run past 30 s hits the daily cap of three: the outfit reward panel stays hidden
        // and the trial total stays at 3.
        PlayAndDie(30f);
        Assert.Equal(XLocalization.Get("今日奖励已全部获取"), UI.txt_FaildDifference.text);
        Assert.False(UI.Faild_Fashion.activeSelf);
        Host.Run(3.5f);
        Assert.Equal(3, Trials(0) + Trials(1));
    }

    [Fact]
    public void RewardBarStillFillsWhenEveryOutfitIsOwned()
    {
        // Unlocking every part of outfit 1, on top of outfit 0 which is owned from launch, leaves
        // nothing to grant as a trial.
        foreach (string part in new[] { "Head", "Body", "LowerBody" })
            PlayerPrefs.SetInt("Fashion1" + part + "isUnclock", 1);
        Launch();
        PlayAndDie(10f);
        Host.Run(3f);
        // 11.5 / 40 = 0.2875, so the bar still fills even though no reward panel opens and the
        // daily counter stays at 0.
        Assert.True(UI.TimeBar.fillAmount > 0.25f); // 11.5 s / 40, as after the last tier
        Assert.False(UI.Faild_Fashion.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("TodayRewardNumber"));
    }

    // ---- armour shop ----

    [Fact]
    public void ArmourShopShowsInfoBuysEquipsUnequipsOrSendsToTheCoinShop()
    {
        Launch();
        GameData.Coin = 500;
        Level.SetArmorPanelEnable(true);
        Host.Frame();
        Assert.True(Level.P_GameArmor.activeSelf);
        Assert.Equal("500", UI.txt_ArmorCoin.text);
        // The camera starts above -5 and, after 2 s of the panel's transition, sits below -30.
        Assert.True(Camera.main.transform.position.y > -5);
        Host.Run(2f);
        Assert.True(Camera.main.transform.position.y < -30);

        ArmorProduct arm = UI.ArmorArm[0];
        arm.EquipArmor(); // locked: info only
        Assert.Equal("HP + 10", UI.txt_ArmorHP.text);
        Assert.False(UI.ContGetArmor.activeSelf);
        Assert.False(ThePlayer.A_LeftArm.gameObject.activeSelf);
        // Buying the first arm costs 300 (500 becomes 200), saves its unlock key and hides its
        // lock overlay.
        UI.GetArmorButton();
        Assert.Equal(200, GameData.Coin);
        Assert.Equal(1, PlayerPrefs.GetInt("Armor0ArmisUnclock"));
        Assert.False(arm._Unclock.activeSelf);

        // Equipping an owned piece shows its sprite, marks it selected and stores slot id 0;
        // calling EquipArmor again on the same piece takes it off and stores -1.
        arm.EquipArmor();
        Assert.True(ThePlayer.A_LeftArm.gameObject.activeSelf);
        Assert.Equal("Armor0LeftArm", ThePlayer.A_LeftArm.sprite.name);
        Assert.True(arm._Click.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("DicArmArmorId", -1));
        arm.EquipArmor();
        Assert.False(ThePlayer.A_LeftArm.gameObject.activeSelf);
        Assert.False(arm._Click.activeSelf);
        Assert.Equal(-1, PlayerPrefs.GetInt("DicArmArmorId"));

        UI.ArmorArm[1].EquipArmor();
        // At 200 coins the 800-coin arm cannot be bought, so the coin shop opens in place of the
        // armour panel and no coins are spent.
        UI.GetArmorButton(); // 800 > 200
        Assert.True(Level.P_GameShop.activeSelf);
        Assert.False(Level.P_GameArmor.activeSelf);
        Assert.Equal(200, GameData.Coin);
    }

    /// <summary>
    /// Returns the arm, body and leg slot ids in that order, with -1 for an empty slot.
    /// </summary>
    static int[] Slots()
    {
        return new[] { PlayerPrefs.GetInt("DicArmArmorId", -1), PlayerPrefs.GetInt("DicbodyArmorId", -1), PlayerPrefs.GetInt("DicLegArmorId", -1) };
    }

    [Fact]
    public void KitFillsAllSlotsAndASinglePieceSplitsIt()
    {
        // All three pieces of armour 0 are owned, but only the leg of armour 1.
        foreach (string piece in new[] { "Armor0Arm", "Armor0body", "Armor0Leg", "Armor1Leg" })
            PlayerPrefs.SetInt(piece + "isUnclock", 1);
        Launch();
        Level.SetArmorPanelEnable(true);
        // Kit 1 is only partly owned, so it shows its HP info (HP + 60) and equips nothing.
        UI.ArmorKit[1].EquipArmor(); // only its leg is bought: stays locked
        Assert.Equal("HP + 60", UI.txt_ArmorHP.text);
        Assert.Equal(new[] { -1, -1, -1 }, Slots());
        Assert.False(ThePlayer.A_Body.gameObject.activeSelf);

        UI.ArmorKit[0].EquipArmor();
        Assert.Equal(new[] { 0, 0, 0 }, Slots());
        Assert.True(ThePlayer.A_Body.gameObject.activeSelf && ThePlayer.A_LeftArm.gameObject.activeSelf && ThePlayer.A_RightCalf.gameObject.activeSelf);
        Assert.True(UI.ArmorKit[0]._Click.activeSelf);

        // Equipping a single leg splits the kit: the slots become 0, 0, 1, the kit loses its
        // selection mark, and each worn piece is marked on its own.
        UI.ArmorLeg[1].EquipArmor();
        Assert.Equal(new[] { 0, 0, 1 }, Slots());
        Assert.Equal("Armor1LeftCalf", ThePlayer.A_LeftCalf.sprite.name);
        Assert.False(UI.ArmorKit[0]._Click.activeSelf);
        Assert.True(UI.ArmorArm[0]._Click.activeSelf && UI.ArmorBody[0]._Click.activeSelf && UI.ArmorLeg[1]._Click.activeSelf);
        Assert.False(UI.ArmorLeg[0]._Click.activeSelf);

        // The first call puts kit 0 back on all three slots, and the second call on the
        // now-selected kit clears every slot.
        UI.ArmorKit[0].EquipArmor();
        UI.ArmorKit[0].EquipArmor(); // selected kit: all off
        Assert.Equal(new[] { -1, -1, -1 }, Slots());
        Assert.False(ThePlayer.A_Body.gameObject.activeSelf || ThePlayer.A_LeftArm.gameObject.activeSelf || ThePlayer.A_LeftCalf.gameObject.activeSelf);
    }

    [Fact]
    public void EquippedArmourIsWornAgainAfterRestart()
    {
        PlayerPrefs.SetInt("Armor1bodyisUnclock", 1);
        Launch();
        Level.SetArmorPanelEnable(true);
        UI.ArmorBody[1].EquipArmor();
        // After the restart, the saved body id is worn again, the body limb is flagged as armour,
        // the unequipped arm stays hidden, and the panel re-marks the piece.
        Restart();
        Assert.True(ThePlayer.A_Body.gameObject.activeSelf);
        Assert.Equal("Armor1body", ThePlayer.A_Body.sprite.name);
        Assert.True(ThePlayer.body.GetComponent<Limb>().isArmor);
        Assert.False(ThePlayer.A_LeftArm.gameObject.activeSelf);
        Level.SetArmorPanelEnable(true);
        Assert.True(UI.ArmorBody[1]._Click.activeSelf);
    }

    [Fact]
    public void PlateCopyShiftsLeftAndRightForearmEffectsAlike()
    {
        Launch();
        StartRun();
        // The first child of the "renwu" object under the plate; the same four effect paths under
        // both forearms must share sorting order 10.
        Transform copy = Level.PlateGoldenBell.transform.Find("renwu").GetChild(0);
        foreach (string forearm in new[] { "左胳膊2", "右胳膊2" })
            foreach (string child in new[] { "arm-01", "arm-01/2", "arm-01/2/0", "arm-01/2/1" })
                Assert.Equal(10, copy.Find(forearm + "/" + child).GetComponent<ParticleSystemRenderer>().sortingOrder);
    }

    // ---- outfit shop ----

    [Fact]
    public void SwipesOpenAndCloseTheOutfitShopWithTabsAndScrollbar()
    {
        Launch();
        // An upward swipe of 40 px does nothing, while 60 px opens the outfit shop, hides the
        // start panel and moves the camera down.
        Swipe(100, 140); // 40 px: too short
        Assert.False(Level.P_GameFashion.activeSelf);
        Swipe(100, 160);
        Assert.True(Level.P_GameFashion.activeSelf);
        Assert.False(Level.P_GameStart.activeSelf);
        Host.Run(2f);
        Assert.True(Camera.main.transform.position.y < -30);
        // The shop opens on the head tab, with its list, its click mark and its indicator all
        // shown.
        Assert.True(UI.hor_Head.gameObject.activeSelf && UI.F_HeadClick.activeSelf && UI.PartIndication[0].activeSelf);

        UI.ShowFashionFoot(true);
        Assert.True(UI.hor_Foot.gameObject.activeSelf && UI.F_FootClick.activeSelf && UI.PartIndication[2].activeSelf);
        Assert.False(UI.hor_Head.gameObject.activeSelf || UI.F_HeadClick.activeSelf || UI.PartIndication[0].activeSelf);
        // With the scrollbar at 1, FashionScrollBallMove sets the foot list to page 1 and the
        // label to "1/1".
        UI.F_Scb.value = 1f;
        UI.FashionScrollBallMove();
        Assert.Equal("1/1", UI.txt_FashionScb.text);
        Assert.Equal(1, UI.hor_Foot.CurrentPage);
        UI.ShowFashionBody(true);
        Assert.True(UI.hor_Body.gameObject.activeSelf && UI.F_BodyClick.activeSelf && UI.PartIndication[1].activeSelf);
        Assert.False(UI.hor_Foot.gameObject.activeSelf);

        // Closing needs a downward swipe longer than 300 px; the 360 px swipe closes the shop and
        // moves the camera back up.
        Swipe(500, 200); // 300 px down: too short
        Assert.False(Level.P_GameStart.activeSelf);
        Swipe(500, 140);
        Assert.True(Level.P_GameStart.activeSelf);
        Host.Run(2f);
        Assert.True(Camera.main.transform.position.y > -5);
    }

    [Fact]
    public void BuyingAnOutfitWearsAndSavesItOrPromptsTheCoinShopAndBack()
    {
        Launch();
        GameData.Coin = 400;
        Level.SetFashingEnable(true);
        Host.Run(0.2f);
        FashionProduct hair = UI.hor_Head.ChildObjects[1].GetComponent<FashionProduct>();
        // A locked item only fills in its name and price and offers the buy button; the worn head
        // sprite is unchanged.
        hair.ChangeFashion(); // locked: info only
        Assert.Equal("马尾", UI.txt_FashionName.text);
        Assert.Equal("300", UI.txt_FashionUnclockCoin.text);
        Assert.True(UI.btn_BuyFashion.activeSelf);
        Assert.Equal("Fashion0Head", ThePlayer.GetComponent<SpriteRenderer>().sprite.name);
        // Buying costs 300 (400 becomes 100), unlocks the item, wears it at once and saves it as
        // the selected head id 1.
        UI.GetFashionButton();
        Assert.Equal(100, GameData.Coin);
        Assert.Equal("100", UI.txt_FashionCoin.text);
        Assert.Equal(1, PlayerPrefs.GetInt("Fashion1HeadisUnclock"));
        Assert.Equal("Fashion1Head", ThePlayer.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("DicHeadFashionID", 0));

        UI.ShowFashionBody(true);
        UI.hor_Body.ChildObjects[1].GetComponent<FashionProduct>().ChangeFashion();
        // At 100 coins the 300-coin body cannot be bought, so a prompt appears, its purchase
        // button opens the coin shop, and closing the shop returns to the outfit panel.
        UI.GetFashionButton(); // 300 > 100
        Assert.True(UI.prompt.gameObject.activeSelf);
        Assert.Equal(XLocalization.Get("金币不足"), UI.prompt.promptingText.text);
        Assert.Equal(100, GameData.Coin);
        UI.prompt.PurchasingButtonOnClick();
        Assert.True(Level.P_GameShop.activeSelf);
        Assert.False(UI.prompt.gameObject.activeSelf);
        Level.SetShopEnable(false);
        Assert.True(Level.P_GameFashion.activeSelf);

        Restart();
        // The bought head is still worn after a restart, because its id was saved.
        Assert.Equal("Fashion1Head", ThePlayer.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void LowerBodyOutfitWithoutABackHipHidesItAndTheNextOneShowsItAgain()
    {
        Launch();
        Fashion one = GameData.instance.fashion.fashion[1];
        // Strips the HipBack part from outfit 1 in the in-memory data only, so that outfit has no
        // back hip to draw.
        one.fashionPart = System.Array.FindAll(one.fashionPart, f => f.type != PartType.HipBack);
        ThePlayer.SetFashionLowerBody(1);
        Assert.False(ThePlayer.F_HipBack.gameObject.activeSelf);
        ThePlayer.SetFashionLowerBody(0);
        // Switching back to outfit 0 shows the renderer again with outfit 0's sprite, so the hide
        // does not stick.
        Assert.True(ThePlayer.F_HipBack.gameObject.activeSelf);
        Assert.Equal("Fashion0HipBack", ThePlayer.F_HipBack.sprite.name);
    }

    [Fact]
    public void TryOutAfterRewardedVideoIsWornForTodayOnly()
    {
        Launch();
        // Rewarded videos need the ad weights, which load 3 s after Awake.
        Host.Run(3.5f); // the hub reads its remote params 3 s after Awake
        Level.SetFashingEnable(true);
        Host.Run(0.2f);
        UI.ShowFashionBody(true);
        UI.hor_Body.ChildObjects[1].GetComponent<FashionProduct>().ChangeFashion();
        Assert.True(UI.btn_TryOutFashion.activeSelf);
        // One rewarded video plays, then the trial flag and today's day are saved, the body is
        // worn and its id is stored as the selection.
        UI.TryOutFashionButton();
        Assert.Equal(1, Object.FindObjectOfType<AdmobVideoManager>().playCount);
        Assert.False(UI.btn_TryOutFashion.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Fashion1BodyisTryOut"));
        Assert.Equal(Today, PlayerPrefs.GetInt("Fashion1BodyTryOutTime"));
        Assert.Equal("Fashion1Body", ThePlayer.F_Body.sprite.name);
        Assert.Equal(1, PlayerPrefs.GetInt("DicBodyFashionID"));

        Restart();
        Assert.Equal("Fashion1Body", ThePlayer.F_Body.sprite.name);
        // A trial day that differs from Today (see the % 28 + 1 example above) makes the next
        // restart drop back to outfit 0.
        PlayerPrefs.SetInt("Fashion1BodyTryOutTime", Today % 28 + 1); // as on another day
        Restart();
        Assert.Equal("Fashion0Body", ThePlayer.F_Body.sprite.name);
    }

    // ---- coin shop ----

    [Fact]
    public void UnpaidStoreShowsPurchaseFailedAndBackReturnsWhereTheShopWasOpened()
    {
        Launch();
        // The string records where the shop was opened from, and closing the shop reopens that
        // panel: GameReady leads to the start panel and GameArmor to the armour panel.
        Level.SetShopEnable("GameReady");
        Level.SetShopEnable(true);
        // Pack ids 0 to 3 all fail while the store is unpaid: the loading cover is hidden, the
        // failure prompt shows, and OK dismisses it each time.
        for (int id = 0; id < 4; id++)
        {
            UI.ShopBuyCoin(id);
            Assert.False(Level.purchasingLoading.activeSelf);
            Assert.True(UI.prompt.gameObject.activeSelf);
            Assert.Equal(XLocalization.Get("购买失败"), UI.prompt.promptingText.text);
            UI.prompt.OkButtonOnClick();
        }
        Assert.Equal(0, GameData.Coin);
        Assert.False(GameData.instance.RemoveADS);
        Level.SetShopEnable(false);
        Assert.True(Level.P_GameStart.activeSelf);
        Assert.False(Level.P_GameShop.activeSelf);

        Level.SetArmorPanelEnable(true);
        Level.SetShopEnable("GameArmor");
        Level.SetShopEnable(true);
        Level.SetShopEnable(false);
        Assert.True(Level.P_GameArmor.activeSelf);
        Assert.False(Level.P_GameShop.activeSelf);
    }

    [Fact]
    public void PaidStoreGrantsEachPackAndAdRemoval()
    {
        Launch();
        Level.SetShopEnable(true);
        // The store's Paid flag makes purchases succeed before ShopBuyCoin returns, so the balance
        // can be checked right after each call.
        StoreStandIn.Paid = true;
        int[] packs = { 1000, 2500, 4000 };
        int coins = 0;
        // The packs add 1000, 2500 and 4000, giving running totals of 1000, 3500 and 7500.
        for (int id = 0; id < 3; id++)
        {
            UI.ShopBuyCoin(id);
            coins += packs[id];
            Assert.Equal(coins, GameData.Coin);
            Assert.Equal(coins.ToString(), UI.txt_ShopCoin.text);
            Assert.False(Level.purchasingLoading.activeSelf);
            Assert.Equal(XLocalization.Get("购买成功"), UI.prompt.promptingText.text);
        }
        Assert.False(GameData.instance.RemoveADS);
        // Pack 3 only removes ads and adds no coins, so the balance stays at 7500.
        UI.ShopBuyCoin(3);
        Assert.True(GameData.instance.RemoveADS);
        Assert.Equal(7500, GameData.Coin);
    }

    [Fact]
    public void ReceiptTheStoreDidNotIssueGrantsNothing()
    {
        Launch();
        Level.SetShopEnable(true);
        string coin3 = "com.zalvinia.duodao.google.coin3", removeAds = "com.zalvinia.duodao.google.removeads";
        // A coin receipt the store never issued, followed by an ad-removal purchase with a null
        // receipt; neither grants anything, and the failure prompt shows.
        string forged = "{\"Store\":\"StandIn\",\"TransactionID\":\"1\",\"ProductID\":\"" + coin3 + "\"}";
        IAPPruchasing.iap.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(coin3, ProductType.Consumable), forged)));
        IAPPruchasing.iap.ProcessPurchase(new PurchaseEventArgs(new Product(new ProductDefinition(removeAds, ProductType.Consumable), null)));
        Assert.Equal(0, GameData.Coin);
        Assert.False(GameData.instance.RemoveADS);
        Assert.Equal(XLocalization.Get("购买失败"), UI.prompt.promptingText.text);
    }
}
