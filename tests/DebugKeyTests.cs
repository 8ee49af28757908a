/*
 * Presses each Editor debug key for one host frame and checks its effect on the save, the level
 * map and the shown text. Each test starts a fresh game in a new save folder and presses keys with
 * HostLoop.RunFrame. Most tests then call Reload, so their checks read what was written to disk
 * rather than what is still in memory.
 */
using System;
using System.IO;
using System.Linq;
using Assets.Scripts;
using UnityEngine;
using Xunit;

/// <summary>
/// Each debug key pressed in the Editor, through Main's Update.
/// </summary>
public class DebugKeyTests
{
    /// <summary>
    /// The save as read back from its file.
    /// </summary>
    private static void Reload()
    {
        // A gold of -1 that survives the read means gold was never loaded from the file, so the
        // later assertion fails instead of passing on the in-memory value.
        Save.Gold = -1;
        Save.ReadFromDisk();
    }

    [Fact]
    public void H_ShowsHelp()
    {
        Game.Start(editor: true);
        HostLoop.RunFrame(KeyCode.H);

        Assert.StartsWith("HELP:", Game.Text("TextEffectDebugHelp"));
    }

    [Fact]
    public void G_AddsGold_SavedAndShown()
    {
        Game.Start(editor: true);
        HostLoop.RunFrame(KeyCode.G);
        Reload();

        Assert.Equal(2000000, Save.Gold);
        Assert.Equal("Gold: 2000000  Stars: 0", Game.Text("Main menu"));
        Assert.EndsWith("Gold: 2000000", Game.Text("Upgrade window"));
    }

    [Fact]
    public void D_HalvesGold_OneStaysOne()
    {
        Game.Start(editor: true);
        // 7 halves to 4, so an odd amount rounds up.
        Save.Gold = 7;
        HostLoop.RunFrame(KeyCode.D);
        Reload();
        Assert.Equal(4, Save.Gold);

        Save.Gold = 1;
        // Without a Reload, this checks the in-memory value: halving 1 keeps it at 1 rather than
        // dropping to 0.
        HostLoop.RunFrame(KeyCode.D);
        Assert.Equal(1, Save.Gold);
    }

    [Fact]
    public void F_MaxesUpgrades_CappedWhenPressedAgain_U_ResetsThem()
    {
        Game.Start(editor: true);
        HostLoop.RunFrame(KeyCode.F);
        // A second press still leaves every upgrade at 25, so 25 is the cap.
        HostLoop.RunFrame(KeyCode.F);
        Reload();
        Assert.All(Save.UpgradeProgress, progress => Assert.Equal(25, progress));
        Assert.Contains("SpellCooldown: 25/25", Game.Text("Upgrades tree"));

        HostLoop.RunFrame(KeyCode.U);
        Reload();
        Assert.All(Save.UpgradeProgress, progress => Assert.Equal(0, progress));
    }

    [Fact]
    public void W_UnlocksNextLevel_BreaksWallAtWallSlot()
    {
        Game.Start(editor: true);
        HostLoop.RunFrame(KeyCode.W);
        Reload();
        // One press gives the first level 4 in its progress entry, adds a 0 entry for the next one
        // and sets LastLevel to 1.
        Assert.Equal(new[] { 4, 0 }, Save.LevelProgress);
        Assert.Equal(1, Save.LastLevel);

        for (int i = 0; i < 9; i++)
        {
            HostLoop.RunFrame(KeyCode.W);
        }
        // Slot 10 is not a level, and after ten presses 11 levels count as unlocked.
        Assert.False(LevelMap.IsLevel(10));
        Assert.Equal(11, Save.UnlockedLevels);

        HostLoop.RunFrame(KeyCode.W);
        Reload();
        Assert.Equal(12, Save.UnlockedLevels);
        // Skip(9) reads slots 9 to 11, so the list now has 12 entries, with a 0 for the wall slot
        // and another for the new level.
        Assert.Equal(new[] { 4, 0, 0 }, Save.LevelProgress.Skip(9));
        Assert.Equal(11, Save.LastLevel);
        Assert.Equal(11, LevelMap.ScrollingMaxPosition);
        // The 40 stars match 4 for each of the ten slots before the wall.
        Assert.Equal("Gold: 0  Stars: 40", Game.Text("Main menu"));
    }

    [Fact]
    public void L_Unlocks180Levels()
    {
        Game.Start(editor: true);
        HostLoop.RunFrame(KeyCode.L);
        Reload();

        // One press unlocks 180 more on top of the starting level, which gives 181 unlocked levels
        // and entries, and the map scrolls to position 180.
        Assert.Equal(181, Save.UnlockedLevels);
        Assert.Equal(181, Save.LevelProgress.Count);
        Assert.Equal(180, LevelMap.ScrollingPosition);
    }

    [Fact]
    public void R_StartsNewGame_KeepsCachedPrices()
    {
        Game.Start(editor: true);
        HostLoop.RunFrame(KeyCode.G);
        HostLoop.RunFrame(KeyCode.W);
        HostLoop.RunFrame(KeyCode.R);
        Reload();

        Assert.Equal(0, Save.Gold);
        Assert.Equal(new[] { 0 }, Save.LevelProgress);
        Assert.EndsWith("Gold: 0", Game.Text("Upgrade window"));
        // Gold and level progress are cleared, but the price cached at start for gold5 is kept.
        Assert.Equal("$4.99", Save.CacheIapPrices[(Int32)IapPurchaser.IapPurchaseType.gold5]);
    }

    [Fact]
    public void C_TogglesConsoleShowingLog()
    {
        Game.Start(editor: true);
        HostLoop.RunFrame(KeyCode.C);
        HostLoop.RunFrame(KeyCode.G);
        Assert.Contains("Add +2000000 gold!", Game.Text("Console"));

        HostLoop.RunFrame(KeyCode.C);
        // A second C removes the console object rather than just hiding its text.
        Assert.DoesNotContain(GameObject.FindObjectsOfType<TextMesh>(), text => text.name == "Console");
    }

    [Fact]
    public void A_ShowsAdAndRewardsGold()
    {
        Game.Start(editor: true);
        HostLoop.RunFrame(KeyCode.A);
        Reload();

        Assert.Equal(100, Save.Gold);
    }

    [Fact]
    public void P_WritesOneScreenshot_V_NumbersFramesUntilStopped()
    {
        Game.Start(editor: true);
        HostLoop.RunFrame(KeyCode.P);
        Assert.Single(Directory.GetFiles(Application.persistentDataPath, "Screenshot_*.png"));

        // Frame numbers continue from this counter.
        Int64 first = DebugSettings.ContinuousScreenshotingFrameNumber;
        HostLoop.RunFrame(KeyCode.V);
        HostLoop.RunFrame();
        HostLoop.RunFrame(KeyCode.V);
        HostLoop.RunFrame();
        // Only two frame files exist after the frame that follows the second V, so that V stops
        // the numbering.
        Assert.Equal(new[] { "Frame_" + first + ".png", "Frame_" + (first + 1) + ".png" },
            Directory.GetFiles(Application.persistentDataPath, "Frame_*.png").Select(Path.GetFileName).Order());
    }

    [Fact]
    public void PlayerBuild_IgnoresKeys()
    {
        Game.Start(editor: false);
        HostLoop.RunFrame(KeyCode.G);

        // Outside the Editor, G changes nothing and the fresh save keeps 0 gold.
        Assert.Equal(0, Save.Gold);
    }
}
