// Test harness: each test starts from a clean host, its own PlayerPrefs file and the example's scenes,
// then plays the Unity player's part as the example does.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    readonly string prefsPath = Path.Combine(Path.GetTempPath(), "ragdoll-test-" + Guid.NewGuid().ToString("N") + ".json");

    protected GameTest()
    {
        Host.Reset();
        Host.PlayerPrefsPath = prefsPath;
        // The hub sets itself up once per process (a static flag); a new test is a new process for it.
        typeof(SDKBinding).GetField("alreadyInitial", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        UnityEngine.Purchasing.StoreStandIn.Paid = false;
        DGIAPManager.Paid = false;
        DamoScene.Register();
    }

    public void Dispose()
    {
        Host.Reset();
        File.Delete(prefsPath);
    }

    /// <summary>The first scene, which loads Damo; Damo then opens on the Ready state.</summary>
    protected static void Launch()
    {
        Host.LoadScene("Loading");
        Host.Run(0.1f);
    }

    /// <summary>The start button.</summary>
    protected static void StartRun()
    {
        LevelManager.manager.SetGameState((int)GameState.Start);
        Host.Frame();
    }

    protected static LevelManager Level => LevelManager.manager;
    protected static UIManager UI => UIManager.manager;
    protected static Player ThePlayer => LevelManager.manager.player.GetComponent<Player>();

    /// <summary>A physics contact, as the host delivers it.</summary>
    protected static void Hit(GameObject weapon, GameObject limb)
    {
        weapon.SendMessage("OnCollisionEnter2D", new Collision2D(limb));
    }
}
