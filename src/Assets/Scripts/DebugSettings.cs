using UnityEngine;
using System;

namespace Assets.Scripts
{
    /// <summary>
    /// Mods and settings for debugging that must be turned on or off while building release or beta version
    /// </summary>
    public class DebugSettings
    {
        ///<summary>
        /// Player starts on a specified level every game
        /// </summary>
        public const Boolean StartOnLevel = false;
        /// <summary>
        /// Fort is not decreasing hp every time. Monsters and bosses can fly over the fort and disappear. Player can lose many times.
        /// </summary>
        public const Boolean ImmortalFort = false;
        /// <summary>
        /// Fort is destroyed while one monster went over the fort and disappeared. One life is enough to lose. This mod is used to accelerate debugging new levels, bosses and abilities.
        /// </summary>
        public const Boolean OneShotFort = false;
        /// <summary>
        /// Every level has a maximum of 2 waves of monsters. Used to speed up the testing of new levels, bosses and abilities.
        /// </summary>
        public const Boolean ShortLevel = false;

        /// <summary>
        /// The game becomes much harder. Then after a level some new boss abilities will be added and a new upgrade of the fort will be unlocked.
        /// </summary>
        public const Boolean HardmodeOn = false;

        /// <summary>
        /// Debug Monsters spawn after every level's bossfight instead of boss
        /// </summary>
        public const Monster.TypeOfMonster DebugSpawningMonster = Monster.TypeOfMonster.Roaridae;
        /// <summary>
        /// Time in seconds between every spawning debug monster. Overrides by SpawnDebugGroups
        /// </summary>
        public const Single DebugSpawnMonsterMinTime = 0.21f;
        /// <summary>
        /// Upper bound of the random delay between debug monster spawns, paired with
        /// DebugSpawnMonsterMinTime, so spawns land between 0.21 and 1.20 seconds apart.
        /// </summary>
        public const Single DebugSpawnMonsterMaxTime = 1.20f;
        /// <summary>
        /// Spawns debug monsters in groups of 10 instead of one by one
        /// </summary>
        public const Boolean SpawnDebugMonsters = false;
        /// <summary>
        /// Spawns debug monsters in groups instead of one by one; when on, it overrides the min and
        /// max spawn times above.
        /// </summary>
        public const Boolean SpawnDebugGroups = false;


        /// <summary>
        /// Disables spells' cooldown for debug purporse
        /// </summary>
        public const Boolean ZeroSpellCooldowns = false;



        /// <summary>
        /// Boss that debug monsters spawn instead of is set porperly in Monster script
        /// </summary>
        public const Monster.TypeOfMonster DebugSpawningBoss = Monster.TypeOfMonster.CobraQueen;
        /// <summary>
        /// Spawns boss debug monster after every level instead of real boss
        /// </summary>
        public const Boolean SpawnDebugBossAfterEveryLevel = false;




        /// <summary>
        /// Debug feature that sets the drop chance of the bosses spellbooks to 100%, so player can test new spells more often.
        /// </summary>
        public const Boolean AlwaysDropSpellbook = false;


        /// <summary>
        /// Debug feature that emulates the fact the ads are disabled.
        /// </summary>
        public const Boolean AdsDisabled = false;


        /// <summary>
        /// Debug feature that emulates the fact that the game starts without internet connection even there is a connection
        /// </summary>
        public const Boolean InternetAlwaysNotExists = false;


        /// <summary>
        /// Debug feature that emulates the fact that the game has internet connection even there is no connection
        /// </summary>
        public const Boolean InternetAlwaysExists = false;

        /// <summary>
        /// Debug feature that makes upgrades far more cheaper. Used to unlock stuff fast.
        /// </summary>
        public const Boolean CheapUpgrades = false;


        /// <summary>
        /// Debug feature that lowers down the Frame Rate.
        /// </summary>
        public const Boolean LowerFps = false;


        /// <summary>
        /// Debug that don't show stuff, like IAP buttons on PC, becoase they aren't used on the platform. Keeps buttons that used on PC like link to iOS app page, for example.
        /// </summary>
        public const Boolean OnlyMobile = false;

        /// <summary>
        /// Debug feature, that resets the save in the Unity Editor every launch.
        /// </summary>
        public const Boolean ResetSave = false;


        /// <summary>
        /// Disables sounds
        /// </summary>
        public const Boolean MuteSounds = false;

        /// <summary>
        /// Turn on Spellbook offer discount
        /// </summary>
        public const Boolean TurnOnSpellbookOfferOverride = false;

        /// <summary>
        /// Debug buttons that can add gold or unlock levels
        /// </summary>
        public const Boolean ShowDebugCheatButtons = false;

        /// <summary>
        /// Send some test analytics data to double check the integration
        /// </summary>
        public const Boolean SendTestAnalyticsDataForIntegration = false;

        
        /// <summary>
        /// Use console window
        /// </summary>
        public const Boolean UseConsoleOnStart = false;

        /// <summary>
        /// Show names of buttons that are active at this moment for screenshoting
        /// </summary>
        public const Boolean ShowActiveButtonsNames = false;

        /// <summary>
        /// Show monsters' damage and fort's damage
        /// </summary>
        public const Boolean ShowDamage = false;

        /// <summary>
        /// Hide wave number texts
        /// </summary>
        public const Boolean HideWaveNumber = false;

        /// <summary>
        /// Hide objective texts
        /// </summary>
        public const Boolean HideObjectivesTexts = false;

        /// <summary>
        /// How much upgrade progress to add at once by debug command It's also total amount of progress to achieve max possible level of upgrade
        /// </summary>
        public const Int32 UpAllUpgradesByCommand = 25;

        /// <summary>
        /// How much levels to unlock at once by 2nd debug command
        /// </summary>
        public const Int32 NumberOfUnlockedLevelsByCommand = 1;

        /// <summary>
        /// How much levels to unlock at once by 3rd debug command
        /// </summary>
        public const Int32 NumberOfUnlockedLevelsByCommandLarge = 180;

        /// <summary>
        /// Test date used to debug Spellbook special offer workflow
        /// </summary>
        public const Int64 SpellbookOfferTestDate = 25000;

        /// <summary>
        /// Runtime switch rather than a const, so it can be toggled while the game runs; the frame
        /// counter below belongs to the same screenshot sequence.
        /// </summary>
        public static Boolean ContinuousScreenshoting = false;
        public static Int64 ContinuousScreenshotingFrameNumber = 0;


        //------------------------------------------------------------------------
        //Debug actions

        public static void DebugCheatAddGold()
        {
            // Two million gold per press, held in Int32; the log line reads the balance back from
            // Save.Gold after the change.
            Int32 amount = 2 * 1000 * 1000;
            Main.ChangeGold(amount);
            // Written to disk before the UI refresh so the saved balance matches what the
            // refreshed windows show.
            Save.WriteOnDisk();

            // Each window is refreshed only if it exists, so the command also works from screens
            // where the upgrade UI is not open.
            if (Main.GuiUpgradeWindow != null)
            {
                Main.RefreshUpgradeWindow(Main.CurrentUpgrade);
            }

            if (Main.GuiUpgrades != null)
            {
                Main.RefreshUpgradesTree();
            }

            DebugLogger.Log("Add +" + amount + " gold! Current gold: " + Save.Gold);
        }

        public static void DebugCheatDecreaseGold()
        {
            // Halves the current balance with integer division, so 1 gold stays 1 and 0 stays 0;
            // repeated presses approach but never reach zero.
            Int64 amount = Save.Gold / 2;
            Main.ChangeGold(-amount);
            Save.WriteOnDisk();

            if (Main.GuiUpgradeWindow != null)
            {
                Main.RefreshUpgradeWindow(Main.CurrentUpgrade);
            }

            if (Main.GuiUpgrades != null)
            {
                Main.RefreshUpgradesTree();
            }

            DebugLogger.Log("Decrease -" + amount + " gold! Current gold: " + Save.Gold);
        }

        /// <summary>
        /// Adds UpAllUpgradesByCommand (25) progress to every upgrade type; per that constant's
        /// comment, 25 is the full amount for the max level.
        /// </summary>
        public static void DebugCheatFullUpgrades()
        {
            // Walks the enum by index, which assumes UpgradeType values run from 0 without gaps.
            for (int i = 0; i < Main.CountEnum<Upgrades.UpgradeType>(); i++)
            {
                Upgrades.AddUpgradeProgress(((Upgrades.UpgradeType)i), UpAllUpgradesByCommand);
            }

            Save.WriteOnDisk();

            if (Main.GuiUpgradeWindow != null)
            {
                Main.RefreshUpgradeWindow(Main.CurrentUpgrade);
            }

            if (Main.GuiUpgrades != null)
            {
                Main.RefreshUpgradesTree();
            }

            DebugLogger.Log("All upgrades maxed");
        }

        public static void DebugCheatResetUpgrades()
        {
            // Sets progress straight in Save by index instead of going through Upgrades, so it
            // relies on the same 0-based enum order as the array.
            for (int i = 0; i < Main.CountEnum<Upgrades.UpgradeType>(); i++)
            {
                Save.UpgradeProgress[i] = 0;
            }

            Save.WriteOnDisk();

            if (Main.GuiUpgradeWindow != null)
            {
                Main.RefreshUpgradeWindow(Main.CurrentUpgrade);
            }

            if (Main.GuiUpgrades != null)
            {
                Main.RefreshUpgradesTree();
            }

            DebugLogger.Log("All upgrades reseted");
        }

        /// <summary>
        /// Unlocks NumberOfUnlockedLevelsByCommand levels past the last unlocked one, or breaks the
        /// wall when the next slot is not a level.
        /// </summary>
        public static void DebugCheatUnlockLevels()
        {
            Int32 lastLevel = Save.UnlockedLevels;
 
            // Checks the last unlocked index (UnlockedLevels - 1) is a level; otherwise the map is
            // blocked by a wall, handled in the else branch.
            if (LevelMap.IsLevel(Save.UnlockedLevels - 1))
            {
                Save.UnlockedLevels += NumberOfUnlockedLevelsByCommand;
                // The level that was last gets 4 stars so the levels after it count as reachable.
                Save.LevelProgress[lastLevel - 1] = 4; //we can unlock other levels only if at least 4 stars are collected for the last level

                
                // LevelProgress is expected to hold one entry per unlocked level. Example:
                // UnlockedLevels 5 -> 6 with lastLevel 5, the loop runs for i = 4 only while i <
                // 4, so it adds nothing, and the final Add(0) gives 6 entries.
                for (int i = lastLevel - 1; i < Save.UnlockedLevels - 2; ++i)
                {
                    Save.LevelProgress.Add(4);
                }
                // The new last level starts with 0 stars, as if just reached.
                Save.LevelProgress.Add(0);
                // Points the map at the newest unlocked level, which the scroll call below moves
                // to.
                Save.LastLevel = Save.UnlockedLevels - 1;

                // Saved before the map and menu refreshes so they read the updated progress.
                Save.WriteOnDisk();
                LevelMap.RefreshScrollingMinMaxPositions();
                LevelMap.SetScrollingToLastLevel();
                // Stars are recomputed because the 4-star entries added above change the total.
                Main.ProgressStars = Main.CalculateProgressStars();
                Main.RefreshMainMenuResources();

                DebugLogger.Log("New " + NumberOfUnlockedLevelsByCommand + " levels unlocked");
            }
            else
            {
                Main.DestroyWall(false);
                DebugLogger.Log("Wall unlocked");
            }
        }

        /// <summary>
        /// Same steps as DebugCheatUnlockLevels with the large count (180); the two methods must be
        /// kept in step.
        /// </summary>
        public static void DebugCheatUnlockLevelsLarge()
        {
            Int32 lastLevel = Save.UnlockedLevels;

            if (LevelMap.IsLevel(Save.UnlockedLevels - 1))
            {
                Save.UnlockedLevels += NumberOfUnlockedLevelsByCommandLarge;
                Save.LevelProgress[lastLevel - 1] = 4; //we can unlock other levels only if at least 4 stars are collected for the last level


                // With lastLevel 5 and UnlockedLevels 185, this adds 4 stars for indices 4..182
                // (179 entries), then Add(0) gives 185 entries.
                for (int i = lastLevel - 1; i < Save.UnlockedLevels - 2; ++i)
                {
                    Save.LevelProgress.Add(4);
                }
                Save.LevelProgress.Add(0);
                Save.LastLevel = Save.UnlockedLevels - 1;

                Save.WriteOnDisk();
                LevelMap.RefreshScrollingMinMaxPositions();
                LevelMap.SetScrollingToLastLevel();
                Main.ProgressStars = Main.CalculateProgressStars();
                Main.RefreshMainMenuResources();

                DebugLogger.Log("New " + NumberOfUnlockedLevelsByCommandLarge + " levels unlocked");
            }
            else
            {
                Main.DestroyWall(false);
                DebugLogger.Log("Wall unlocked");
            }
        }

        /// <summary>
        /// Toggles the console: it is created when off and removed when on.
        /// </summary>
        public static void DebugCheatShowConsole()
        {
            if (!DebugLogger.UseConsole)
            {
                DebugLogger.CreateConsole();
            }
            else
            {
                DebugLogger.RemoveConsole();
            }
        }

        public static void DebugCheatShowAd()
        {
            // The reward is set before the ad is shown so the ad flow has the value to grant.
            Ads.RewardForAd = 100;
            Ads.ShowVideoAd();
        }

        public static void DebugCheatResetProgress()
        {
            Main.ResetProgress();
        }

        public static void DebugShowSpellbookSpecialOffer()
        {
            Save.SpellbookOfferState = Save.IapSpecialOffersStates.Offered;
            // The offer ends SpellbookOfferTestDate (25000 ms, 25 seconds) after now, so its
            // expiry can be tested quickly.
            Save.SpellbookOfferEndDate = Main.GetCurrentUnixTimeMilliseconds() + DebugSettings.SpellbookOfferTestDate;
            // Tells the bank to redraw so the new offer state shows.
            Bank.RefreshIsNeeded = true;
        }

        public static void DebugTestLocalNotifications()
        {
            // Permission is asked for first, then six notifications are scheduled 5 seconds apart,
            // from 10 to 35 seconds after now.
            if (Notifications.NotificationsAvailableOnPlatform())
            {
                Notifications.AskNotificationPermission();

                string title = Localization.GetLocalizedText("#game_name");

                Notifications.CreateLocalNotification(title, Localization.GetLocalizedText("#local_notification_retention_days_v1"), DateTime.Now.AddSeconds(10));
                Notifications.CreateLocalNotification(title, Localization.GetLocalizedText("#local_notification_retention_days_v2"), DateTime.Now.AddSeconds(15));
                Notifications.CreateLocalNotification(title, Localization.GetLocalizedText("#local_notification_retention_days_v3"), DateTime.Now.AddSeconds(20));
                Notifications.CreateLocalNotification(title, Localization.GetLocalizedText("#local_notification_retention_weeks"),  DateTime.Now.AddSeconds(25));
                Notifications.CreateLocalNotification(title, Localization.GetLocalizedText("#local_notification_retention_months"), DateTime.Now.AddSeconds(30));
                Notifications.CreateLocalNotification(title, Localization.GetLocalizedText("#notification_spellbook_offer_expires_soon"), DateTime.Now.AddSeconds(35));
            }
        }

        public static void DebugCheatShowHelp()
        {
            // This help text must be kept in line with the keys that trigger these actions; the
            // level counts come from the constants so they stay accurate.
            TextEffect.AddTextEffect(new Vector3(0, 0, 0), TextEffect.TypeOfEffect.DebugHelp,
            "HELP:\n\n" +

            "H — show Help\n" +
            "G — add Gold\n" +
            "D — Decrease gold\n" +
            "F — Full upgrades\n" +
            "U — reset Upgrades\n" +
            "W — unlock " + NumberOfUnlockedLevelsByCommand + " World levels\n" +
            "L — unlock a Lot of levels (" + NumberOfUnlockedLevelsByCommandLarge + ")\n" +
            "R — Reset progress\n" +
            "C — show Console\n" +
            "A — show Ad\n" +
            "P — Print screen\n" +
            "V — Video (screenshoting)");
        }
    }
}
