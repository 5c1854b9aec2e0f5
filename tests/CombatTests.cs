// Weapon hits (sticking, severing, armour, golden bell, head hits) and pickups; the rules of armour HP, bleeding and the pool.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Throw readies one pool copy above the player and Hit delivers the contact straight to it, so
/// each test picks which weapon meets which limb.
/// </summary>
public class CombatTests : GameTest
{
    /// <summary>A weapon from the pool, set up and started as LevelManager.GenerateVerEnemy does, just above the player.</summary>
    static GameObject Throw(int id)
    {
        // Ids index the weapon table: LaunchTests expects 3 horizontal, 0, 1 and 4 vertical, and 2
        // vertical with an effect.
        Weapon data = GameData.instance.weapon.weapon[id];
        GameObject go = ObjectPool.GetInstance().GetObj(data.prefabs);
        go.transform.position = ThePlayer.transform.position + new Vector3(0, 4, 0);
        Enemy e = go.GetComponent<Enemy>();
        e.weaponId = data.Id;
        e.track = data.track;
        // Every field is rewritten because the pool may return a used copy; rotation is on only
        // for RotateFalling.
        e.isRotate = data.track == MotionTrack.RotateFalling;
        e.power = data.power;
        e.speed = data.speed;
        e.isMutilation = data.isMutilation;
        e.StartMoving();
        Host.Frame();
        return go;
    }

    /// <summary>A pickup dropped just above the player, then touched by the body's collider.</summary>
    static GameObject Collect(GameObject prefab, ArmorProductType apt = ArmorProductType.Kit, int armorId = 0)
    {
        // Pickups are instantiated, not pooled, and apt and ArmorId are set before the first
        // frame.
        GameObject go = Object.Instantiate(prefab, ThePlayer.transform.position + new Vector3(0, 4, 0), Quaternion.identity);
        go.GetComponent<Enemy>().apt = apt;
        go.GetComponent<Enemy>().ArmorId = armorId;
        Host.Frame();
        go.SendMessage("OnTriggerEnter2D", ThePlayer.body.GetComponent<Collider2D>());
        return go;
    }

    /// <summary>
    /// The tests expect this emission rate to be 3 after one stuck weapon, 20 after twelve and 0
    /// after a cure.
    /// </summary>
    static float Bleeding => ThePlayer.Effect_Blood.emission.rateOverTimeMultiplier;

    [Fact]
    public void WeaponSticksInAnUnarmouredLimbWithinTwelveUnits_HurtsNowAndEveryTwoSecondsBleedsAndShowsTheHit()
    {
        Launch();
        StartRun();
        Player p = ThePlayer;
        GameObject far = Throw(0);
        // 13 units away is past the twelve that the test name allows, so nothing sticks and the
        // bar stays full.
        p.LeftThigh.transform.position = p.transform.position + new Vector3(13, 0, 0);
        Hit(far, p.LeftThigh);
        Assert.NotEqual(p.LeftThigh.transform, far.transform.parent);
        Assert.Equal(1f, UI.HealthImage.fillAmount);

        GameObject knife = Throw(0);
        Hit(knife, p.body);
        Assert.Equal(p.body.transform, knife.transform.parent);
        // One weapon in the body takes a tenth at once, from 1 to 0.9; the 2.1 s run then holds
        // one two-second tick, so the bar drops to 0.8.
        Assert.Equal(0.9f, UI.HealthImage.fillAmount, 3);
        Assert.Equal(3f, Bleeding);
        Assert.True(p.Effect_SharpHit.activeSelf);
        Host.Run(2.1f);
        Assert.Equal(0.8f, UI.HealthImage.fillAmount, 3);
        Assert.Equal(p.body.transform, knife.transform.parent);
    }

    [Fact]
    public void ChildPieceSticksLikeAWeapon_SeveringWeaponCutsTheLimbAndThePartsBelowOff()
    {
        Launch();
        StartRun();
        Player p = ThePlayer;
        GameObject dart = Throw(1);
        Transform piece = dart.GetComponent<Enemy>().Child;
        Hit(piece.gameObject, p.RightArmUp);
        // The extra frame lets the dart go; Unity's overloaded == makes a destroyed object equal
        // null.
        Host.Frame();
        Assert.Equal(p.RightArmUp.transform, piece.parent);
        Assert.True(dart == null);
        // The piece in the upper arm takes 0.05, half the body hit, and a tick takes 0.05 more.
        Assert.Equal(0.95f, UI.HealthImage.fillAmount, 3);
        Assert.Equal(3f, Bleeding);
        Host.Run(2.1f);
        Assert.Equal(0.9f, UI.HealthImage.fillAmount, 3);

        GameObject blade = Throw(2);
        Hit(blade, p.LeftThigh);
        // Cut parts move under the object named InputManager; the right thigh staying under the
        // player shows that only the hit leg goes.
        Transform cut = GameObject.Find("InputManager").transform;
        Assert.Equal(p.LeftThigh.transform, blade.transform.parent);
        Assert.False(p.LeftThigh.GetComponent<HingeJoint2D>().enabled);
        Assert.Equal(cut, p.LeftThigh.transform.parent);
        Assert.Equal(cut, p.LeftCalf.transform.parent);
        Assert.Equal(cut, p.LeftFoot.transform.parent);
        Assert.Equal(p.transform, p.RightThigh.transform.parent);
    }

    [Fact]
    public void ArmourBlocksAndLosesOneGradePerHit_ArmArmourIsKeptDuringShadowlessHand()
    {
        Launch();
        StartRun();
        Host.Run(1.1f);
        Player p = ThePlayer;
        // Grade 1: a block lowers it to 0, and a block at 0 removes the piece.
        p.SetArmorBody(1);
        GameObject knife = Throw(0);
        Hit(knife, p.body);
        Assert.False(knife.GetComponent<Enemy>().Moving);
        Assert.True(knife.GetComponent<Enemy>().EffectFangYu.activeSelf);
        Assert.NotEqual(p.body.transform, knife.transform.parent);
        Assert.True(p.A_Body.gameObject.activeSelf);
        Assert.Equal(0, p.body.GetComponent<Limb>().ArmorGrade);
        Hit(Throw(4), p.body);
        Assert.False(p.A_Body.gameObject.activeSelf);
        Assert.False(p.body.GetComponent<Limb>().isArmor);

        p.SetArmorArm(0);
        Collect(Level.ShadowlessHand);
        Assert.True(Level.PlateShadowlessHand.activeSelf);
        Host.Run(1.7f);
        Assert.True(p.isShadowlessHand);
        GameObject blocked = Throw(0);
        // Unlike the body's grade-0 armour, the arms' grade-0 armour survives a block during
        // ShadowlessHand, and all four arm pieces stay armoured after the effect ends.
        Hit(blocked, p.LeftArmDown);
        Assert.False(blocked.GetComponent<Enemy>().Moving);
        Assert.True(p.A_LeftArm.gameObject.activeSelf);
        Assert.True(p.LeftArmDown.GetComponent<Limb>().isArmor);
        Host.Run(5f);
        Assert.False(p.isShadowlessHand);
        Assert.True(p.LeftArmUp.GetComponent<Limb>().isArmor && p.RightArmUp.GetComponent<Limb>().isArmor);
        Assert.True(p.LeftArmDown.GetComponent<Limb>().isArmor && p.RightArmDown.GetComponent<Limb>().isArmor);
    }

    [Fact]
    public void HeadHitKillsAndTheFailPanelFollowsAfterOneAndAHalfSeconds_ADeadPlayerCollectsNothing()
    {
        Launch();
        StartRun();
        // The hub's interstitial, which game over plays, is ready 3 s after launch (SDKBinding.DelayInitial).
        Host.Run(3.5f);
        Player p = ThePlayer;
        // A head hit by weapon 4 kills outright and drops the fill straight to 0.
        Hit(Throw(4), p.head);
        Assert.True(p.isDeath);
        Assert.Equal(0f, UI.HealthImage.fillAmount);
        Assert.True(p.Effect_HeadHit.activeSelf);

        // After death the Cure touch does nothing: no plate, and health stays 0.
        Collect(Level.Cure);
        Assert.False(Level.PlateCure.activeSelf);
        Assert.Equal(0f, UI.HealthImage.fillAmount);
        // The fail panel appears between 1.3 s and 1.5 s after the hit.
        Host.Run(1.3f);
        Assert.False(Level.P_GameFaild.activeSelf);
        Host.Run(0.2f);
        Assert.True(Level.P_GameFaild.activeSelf);
    }

    [Fact]
    public void GoldenBellPickupFreezesTimeForThePlate_ThenBlocksWeaponsForAboutFiveSeconds()
    {
        Launch();
        StartRun();
        Host.Run(1.1f);
        Player p = ThePlayer;
        Collect(Level.GoldenBell);
        Assert.True(Level.PlateGoldenBell.activeSelf);
        // The plate stops time: it is still 0 at 1.4 s and 1 again by 1.6 s.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(p.isGoldenBell);
        Host.Run(1.4f);
        Assert.Equal(0f, Time.timeScale);
        Host.Run(0.2f);
        Assert.Equal(1f, Time.timeScale);

        GameObject knife = Throw(0);
        // While the bell is on, a weapon is blocked as by armour and health stays full.
        Hit(knife, p.body);
        Assert.NotEqual(p.body.transform, knife.transform.parent);
        Assert.False(knife.GetComponent<Enemy>().Moving);
        Assert.True(knife.GetComponent<Enemy>().EffectFangYu.activeSelf);
        Assert.Equal(1f, UI.HealthImage.fillAmount);
        Host.Run(5.5f);
        Assert.False(p.isGoldenBell);
    }

    [Fact]
    public void CurePickupRefillsHealthRemovesTheStuckWeaponsAndStopsTheBleeding()
    {
        Launch();
        StartRun();
        Host.Run(1.1f);
        Player p = ThePlayer;
        List<GameObject> stuck = new List<GameObject>();
        // Twelve knives in the foot take 0.36 of the bar in all; bleeding reaches 20, not 12 × 3.
        for (int i = 0; i < 12; i++)
        {
            stuck.Add(Throw(0));
            Hit(stuck[i], p.LeftFoot);
        }
        Assert.Equal(20f, Bleeding);
        Assert.Equal(0.64f, UI.HealthImage.fillAmount, 3);

        Collect(Level.Cure);
        Assert.True(Level.PlateCure.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(1f, UI.HealthImage.fillAmount);
        Assert.Equal(0f, Bleeding);
        // By 1.6 s every stuck knife is destroyed, so two more seconds, past a tick, leave the bar
        // full.
        Host.Run(1.6f);
        Assert.Equal(1f, Time.timeScale);
        Assert.All(stuck, w => Assert.True(w == null));
        Host.Run(2f);
        Assert.Equal(1f, UI.HealthImage.fillAmount);
    }

    [Fact]
    public void ArmourPickupEquipsItsPieceAndAKitAllThree()
    {
        Launch();
        StartRun();
        Player p = ThePlayer;
        // A Leg piece with id 1 armours both calves at grade 1 and leaves the body bare.
        Collect(Level.PropArmor, ArmorProductType.Leg, 1);
        Assert.True(p.A_LeftCalf.gameObject.activeSelf);
        Assert.True(p.A_RightCalf.gameObject.activeSelf);
        Assert.Equal(1, p.LeftCalf.GetComponent<Limb>().ArmorGrade);
        Assert.False(p.A_Body.gameObject.activeSelf);

        // A Kit with id 0 adds body and arm armour and sets the calves to grade 0, over the leg's
        // 1.
        Collect(Level.PropArmor, ArmorProductType.Kit, 0);
        Assert.True(p.A_Body.gameObject.activeSelf);
        Assert.True(p.A_LeftArm.gameObject.activeSelf);
        Assert.Equal(0, p.LeftCalf.GetComponent<Limb>().ArmorGrade);
    }

    [Fact]
    public void ArmourHpJoinsTheRunsHealthAndTheFillShowsCurrentOverMax()
    {
        // Saved health 50 plus grade-1 body armour gives a maximum of 70; grade 0 gives 60 in
        // LaunchTests.
        PlayerPrefs.SetFloat("PlayerHealth", 50);
        Launch();
        ThePlayer.SetArmorBody(1);
        StartRun();
        // A foot hit takes 3, leaving 67, and the fill is 67 / 70 ≈ 0.957.
        Hit(Throw(0), ThePlayer.LeftFoot);
        Assert.Equal(67f, ThePlayer.health);
        Assert.Equal(67f / 70f, UI.HealthImage.fillAmount, 4);
    }

    [Fact]
    public void BlockedWeaponBackFromThePoolCanHitAgain()
    {
        Launch();
        StartRun();
        Host.Run(1.1f);
        ThePlayer.SetArmorBody(0);
        GameObject spear = Throw(3); // horizontal weapons come only after 10 s: this is the pool's one copy
        Hit(spear, ThePlayer.body);
        // By 8.1 s the blocked spear is back in the pool; Throw then gets that very object, with
        // its collider enabled again.
        Host.Run(8.1f);
        Assert.False(spear.activeSelf);
        Assert.Same(spear, Throw(3));
        Assert.True(spear.GetComponent<PolygonCollider2D>().enabled);
    }

    [Fact]
    public void PoolNeverHandsBackACopyDestroyedByARestart()
    {
        Launch();
        StartRun();
        Host.Run(9f);
        // Restart after 9 s destroys the copies in play; each table weapon must then come back
        // live and active.
        Level.SetGameState((int)GameState.Restart);
        Host.Run(0.1f);
        foreach (Weapon w in GameData.instance.weapon.weapon)
        {
            GameObject copy = ObjectPool.GetInstance().GetObj(w.prefabs);
            Assert.True(copy != null && copy.activeInHierarchy);
        }
    }
}
