/*
 * Checks the gold5 price label and the cached price it leaves in the save, with and without
 * network and in Editor and player builds. Store prices are written to Save.CacheIapPrices when
 * shown and are read back when the game starts offline.
 */
using System;
using Assets.Scripts;
using UnityEngine;
using Xunit;

public class IapPriceTests
{
    private static readonly Int32 Gold5 = (Int32)IapPurchaser.IapPurchaseType.gold5;

    [Fact]
    public void Editor_WithNetwork_ShowsFixedUsdPriceAndCachesIt()
    {
        Game.Start(editor: true);

        Assert.Equal("$4.99", Game.Text("Price gold5"));
        Assert.Equal("$4.99", Save.CacheIapPrices[Gold5]);
    }

    [Fact]
    public void Player_WithNetwork_ShowsStorePriceAndCachesIt()
    {
        Game.Start(editor: false);

        Assert.Equal("4,99 €", Game.Text("Price gold5"));
        Assert.Equal("4,99 €", Save.CacheIapPrices[Gold5]);
    }

    [Fact]
    public void NoNetwork_ShowsPriceCachedByEarlierRun_ElseApproximate()
    {
        Game.Start(editor: false);
        Save.WriteOnDisk();

        // Reusing the folder written above, an offline start shows the cached store price.
        Game.Start(editor: false, online: false, saveFolder: Application.persistentDataPath);
        Assert.Equal("4,99 €", Game.Text("Price gold5"));

        Game.Start(editor: false, online: false);
        // With a new folder and nothing cached, the label shows the fixed price marked with ≈ and
        // a thin space.
        Assert.Equal("≈\u2009$4.99", Game.Text("Price gold5"));
    }

    [Fact]
    public void Label_KeepsRefreshingUntilStoreHasPrice()
    {
        Game.Start(editor: false, online: false);

        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        IapPurchaser.Initialize();
        // One frame after the store initializes, the label changes from its offline text to the
        // store price.
        HostLoop.RunFrame();

        Assert.Equal("4,99 €", Game.Text("Price gold5"));
    }
}
