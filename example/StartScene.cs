using System;
using Assets.Scripts;
using UnityEngine;

/// <summary>
/// What the game's scene would hold: Main, price labels (one with a "[0]" key), the bank with its
/// offer, the main menu label and the upgrades tree and window, open.
/// </summary>
public static class StartScene
{
    /// <summary>
    /// Loads the scene, runs its first frame and opens the upgrades screens; returns the bank.
    /// </summary>
    public static Bank Build()
    {
        HostLoop.NewScene();
        new GameObject("Main").AddComponent<Main>();
        PriceLabel(IapPurchaser.IapPurchaseType.gold100, String.Empty);
        PriceLabel(IapPurchaser.IapPurchaseType.gold5, String.Empty);
        PriceLabel(IapPurchaser.IapPurchaseType.gold1, String.Empty);
        Bank bank = new GameObject("Bank").AddComponent<Bank>();
        bank.SpellbookOffer = PriceLabel(IapPurchaser.IapPurchaseType.spellbook2, "#bank_spellbook_offer_price");
        Main.GuiMainMenuResources = Label("Main menu");
        Main.GuiUpgrades = Label("Upgrades tree");
        Main.GuiUpgradeWindow = Label("Upgrade window");

        HostLoop.RunFrame();
        Main.RefreshUpgradesTree();
        Main.RefreshUpgradeWindow(Main.CurrentUpgrade);
        return bank;
    }

    private static GameObject Label(String name)
    {
        GameObject label = new GameObject(name);
        label.AddComponent<TextMesh>();
        return label;
    }

    private static GameObject PriceLabel(IapPurchaser.IapPurchaseType iap, String localizationKey)
    {
        GameObject label = Label("Price " + iap);
        IapTextRefresh refresh = label.AddComponent<IapTextRefresh>();
        refresh.Iap = iap;
        refresh.LocalizationKeyTextPrefix = localizationKey;
        return label;
    }
}
