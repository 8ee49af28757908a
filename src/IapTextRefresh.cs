/*
 * Writes the price of an in-app purchase into this object's TextMesh, either alone or inside a
 * localized template where "[0]" marks the spot. OnUpdate runs from Start and then every frame
 * until GetCost reports a real price through the shared _priceFound flag. GetCost tries sources in
 * order: fixed USD prices in the Editor, then the initialized store's product list, then a price
 * cached in Save, then a hard-coded approximate USD label. If none of these apply, it returns a
 * localized no-internet text. Each price it reads from the Editor list or the store is also
 * written to Save.CacheIapPrices for later offline use.
 */
using System;
using UnityEngine;
using Assets.Scripts;

public class IapTextRefresh : MonoBehaviour
{
    public IapPurchaser.IapPurchaseType? Iap = null;//select null in Inspector if the button cost is not attached to a purchase the user can do

    public String LocalizationKeyTextPrefix = String.Empty;//put "[0] prefix" text (or some other text) here in Inspector to place cost inside the text after prefix
    private String _localizedTextPrefix = String.Empty;

    private Boolean _priceFound = false;//stops refreshing the text once the real price is found

    void Start()
    {
        _localizedTextPrefix = String.Empty;
        OnUpdate();
    }

    void Update()
    {
        OnUpdate();
    }

    private void OnUpdate()
    {
        // A null Iap means this text is never touched by the component, and once a price is found
        // the text keeps its last value.
        if (Iap != null && !_priceFound)//IAP addons
        {
            if (LocalizationKeyTextPrefix != String.Empty)
            {
                // The template is looked up again every frame until a price is found.
                _localizedTextPrefix = Localization.GetLocalizedText(LocalizationKeyTextPrefix);
            }

            // With no template the cost alone is shown; otherwise only the "[0]" marker is
            // replaced, so a template without "[0]" shows no cost.
            if (_localizedTextPrefix == String.Empty)
            {
                GetComponent<TextMesh>().text = _localizedTextPrefix + GetCost();
            }
            else
            {
                GetComponent<TextMesh>().text = _localizedTextPrefix.Replace("[0]", GetCost());
            }
        }

    }

    private String GetCost()
    {
        // Set up front so every early return below counts as found; only the fallback path resets
        // it, which makes the next Update retry the store.
        _priceFound = true;

        Boolean hasNoInternet = false;

        // The Editor has no store prices, so fixed USD values stand in while a connection is
        // reported, and they are cached like real ones.
        if (Main.InEditor())//price in USD, so user can see the cost in the Editor
        {
            if (Main.InternetConnectionExists())
            {
                if (Iap == IapPurchaser.IapPurchaseType.gold100)
                {
                    String fullPrice100 = "$99.99";

                    Save.CacheIapPrices[(Int32)Iap] = fullPrice100;

                    return fullPrice100;
                }
                else if (Iap == IapPurchaser.IapPurchaseType.gold50)
                {
                    String fullPrice50 = "$49.99";

                    Save.CacheIapPrices[(Int32)Iap] = fullPrice50;

                    return fullPrice50;
                }
                else if (Iap == IapPurchaser.IapPurchaseType.gold25)
                {
                    String fullPrice25 = "$24.99";

                    Save.CacheIapPrices[(Int32)Iap] = fullPrice25;

                    return fullPrice25;
                }
                else if (Iap == IapPurchaser.IapPurchaseType.gold10)
                {
                    String fullPrice10 = "$9.99";

                    Save.CacheIapPrices[(Int32)Iap] = fullPrice10;

                    return fullPrice10;
                }
                else if (Iap == IapPurchaser.IapPurchaseType.gold5)
                {
                    String fullPrice5 = "$4.99";

                    Save.CacheIapPrices[(Int32)Iap] = fullPrice5;

                    return fullPrice5;
                }
                else if (Iap == IapPurchaser.IapPurchaseType.gold2)
                {
                    String fullPrice2 = "$1.99";

                    Save.CacheIapPrices[(Int32)Iap] = fullPrice2;

                    return fullPrice2;
                }
                else if (Iap == IapPurchaser.IapPurchaseType.gold1)
                {
                    String fullPrice1 = "$0.99";

                    Save.CacheIapPrices[(Int32)Iap] = fullPrice1;

                    return fullPrice1;
                }
                else if (Iap == IapPurchaser.IapPurchaseType.spellbook2)
                {
                    String fullPriceSpellbookOffer = "$1.99";

                    Save.CacheIapPrices[(Int32)Iap] = fullPriceSpellbookOffer;

                    return fullPriceSpellbookOffer;
                }
            }
            else
            {
                // Without internet in the Editor the store lookup is skipped and the cache or
                // fallback is used.
                hasNoInternet = true;
            }

        }

        if (!hasNoInternet && IapPurchaser.IsInitialized())
        {
            foreach (var item in IapPurchaser.StoreController.products.all)
            {
                // Products are matched by comparing the store id with the enum member's name, e.g.
                // gold10 matches the product id "gold10".
                if (item.definition.id == Iap.ToString())
                {
                    String localizedPriceString = item.metadata.localizedPriceString;

                    if (Iap != null)
                    {
                        Save.CacheIapPrices[(Int32)Iap] = localizedPriceString;
                    }

                    return localizedPriceString;
                }
            }
        }

        // Reaching here means no store price was found, so OnUpdate keeps calling this method on
        // later frames.
        _priceFound = false;

        //use cached values if the store price is not available
        if (Iap != null)
        {
            // An empty entry means no price was ever cached for this purchase type.
            if (Save.CacheIapPrices[(Int32)Iap] != String.Empty)
            {
                return Save.CacheIapPrices[(Int32)Iap];
            }
        }

        // The approximate label is "≈", a thin space (U+2009) and a USD price, shown until a real
        // price arrives.
        if (Iap == IapPurchaser.IapPurchaseType.gold100)
        {
            return  "≈" + '\u2009' + "$99.99";
        }
        else if (Iap == IapPurchaser.IapPurchaseType.gold50)
        {
            return  "≈" + '\u2009' + "$49.99";
        }
        else if (Iap == IapPurchaser.IapPurchaseType.gold25)
        {
            return  "≈" + '\u2009' + "$24.99";
        }
        else if (Iap == IapPurchaser.IapPurchaseType.gold10)
        {
            return  "≈" + '\u2009' + "$9.99";
        }
        else if (Iap == IapPurchaser.IapPurchaseType.gold5)
        {
            return  "≈" + '\u2009' + "$4.99";
        }
        else if (Iap == IapPurchaser.IapPurchaseType.gold2)
        {
            return "≈" + '\u2009' + "$1.99";
        }
        else if (Iap == IapPurchaser.IapPurchaseType.gold1)
        {
            return  "≈" + '\u2009' + "$0.99";
        }
        else if (Iap == IapPurchaser.IapPurchaseType.spellbook2)
        {
            return "≈" + '\u2009' + "$1.99";
        }

        // Purchase types without a fallback entry get the localized no-internet text instead.
        return Localization.GetLocalizedText("#bank_bank_iap_price_no_internet");
    }

}
