using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// The game's start: loads the save and the store, refreshes the screens, and reads the debug keys
    /// in the Editor.
    /// </summary>
    public class Main : MonoBehaviour
    {
        public static Int32 ProgressStars = 0;

        /// <summary>
        /// Screens with a TextMesh, null while they are closed.
        /// </summary>
        public static GameObject GuiUpgradeWindow = null;
        public static GameObject GuiUpgrades = null;
        public static GameObject GuiMainMenuResources = null;

        public static Upgrades.UpgradeType CurrentUpgrade = Upgrades.UpgradeType.FortHp;

        /// <summary>
        /// The debug actions of the keys that DebugSettings.DebugCheatShowHelp lists; P and V are
        /// read in Update.
        /// </summary>
        private static readonly Dictionary<KeyCode, Action> DebugKeys = new Dictionary<KeyCode, Action>
        {
            { KeyCode.H, DebugSettings.DebugCheatShowHelp },
            { KeyCode.G, DebugSettings.DebugCheatAddGold },
            { KeyCode.D, DebugSettings.DebugCheatDecreaseGold },
            { KeyCode.F, DebugSettings.DebugCheatFullUpgrades },
            { KeyCode.U, DebugSettings.DebugCheatResetUpgrades },
            { KeyCode.W, DebugSettings.DebugCheatUnlockLevels },
            { KeyCode.L, DebugSettings.DebugCheatUnlockLevelsLarge },
            { KeyCode.R, DebugSettings.DebugCheatResetProgress },
            { KeyCode.C, DebugSettings.DebugCheatShowConsole },
            { KeyCode.A, DebugSettings.DebugCheatShowAd }
        };

        void Start()
        {
            if (InEditor() && DebugSettings.ResetSave)
            {
                Save.NewGame();
            }
            else
            {
                Save.ReadFromDisk();
            }

            ProgressStars = CalculateProgressStars();
            IapPurchaser.Initialize();

            if (DebugSettings.UseConsoleOnStart)
            {
                DebugLogger.CreateConsole();
            }

            if (DebugSettings.TurnOnSpellbookOfferOverride)
            {
                DebugSettings.DebugShowSpellbookSpecialOffer();
            }

            LevelMap.RefreshScrollingMinMaxPositions();
            LevelMap.SetScrollingToLastLevel();
            RefreshMainMenuResources();
        }

        /// <summary>
        /// Debug keys, in the Editor only.
        /// </summary>
        void Update()
        {
            if (!InEditor())
            {
                return;
            }

            foreach (KeyValuePair<KeyCode, Action> debugKey in DebugKeys)
            {
                if (Input.GetKeyDown(debugKey.Key))
                {
                    debugKey.Value();
                }
            }

            if (Input.GetKeyDown(KeyCode.P))
            {
                String screenshot = Path.Combine(Application.persistentDataPath, "Screenshot_" + GetCurrentUnixTimeMilliseconds() + ".png");
                ScreenCapture.CaptureScreenshot(screenshot);
                DebugLogger.Log("Screenshot: " + screenshot);
            }

            if (Input.GetKeyDown(KeyCode.V))
            {
                DebugSettings.ContinuousScreenshoting = !DebugSettings.ContinuousScreenshoting;
                DebugLogger.Log("Continuous screenshoting " + (DebugSettings.ContinuousScreenshoting ? "on" : "off"));
            }

            if (DebugSettings.ContinuousScreenshoting)
            {
                ScreenCapture.CaptureScreenshot(Path.Combine(Application.persistentDataPath, "Frame_" + DebugSettings.ContinuousScreenshotingFrameNumber + ".png"));
                DebugSettings.ContinuousScreenshotingFrameNumber++;
            }
        }

        public static Boolean InEditor()
        {
            return Application.isEditor;
        }

        public static Boolean InternetConnectionExists()
        {
            if (DebugSettings.InternetAlwaysNotExists)
            {
                return false;
            }

            if (DebugSettings.InternetAlwaysExists)
            {
                return true;
            }

            return Application.internetReachability != NetworkReachability.NotReachable;
        }

        public static void ChangeGold(Int64 amount)
        {
            Save.Gold += amount;
            RefreshMainMenuResources();
        }

        public static Int32 CountEnum<T>()
        {
            return Enum.GetValues(typeof(T)).Length;
        }

        public static Int32 CalculateProgressStars()
        {
            return Save.LevelProgress.Sum();
        }

        public static Int64 GetCurrentUnixTimeMilliseconds()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        public static void RefreshUpgradeWindow(Upgrades.UpgradeType upgrade)
        {
            GuiUpgradeWindow.GetComponent<TextMesh>().text = UpgradeText(upgrade) + "\nGold: " + Save.Gold;
        }

        public static void RefreshUpgradesTree()
        {
            GuiUpgrades.GetComponent<TextMesh>().text = String.Join("\n", Enum.GetValues<Upgrades.UpgradeType>().Select(UpgradeText));
        }

        private static String UpgradeText(Upgrades.UpgradeType upgrade)
        {
            return upgrade + ": " + Save.UpgradeProgress[(Int32)upgrade] + "/" + Upgrades.MaxProgress;
        }

        public static void RefreshMainMenuResources()
        {
            if (GuiMainMenuResources != null)
            {
                GuiMainMenuResources.GetComponent<TextMesh>().text = "Gold: " + Save.Gold + "  Stars: " + ProgressStars;
            }
        }

        /// <summary>
        /// Breaks the wall that ends the unlocked slots: the slot after it is unlocked with no stars and
        /// becomes the last level. scrollToNewLevel also scrolls the map to it.
        /// </summary>
        public static void DestroyWall(Boolean scrollToNewLevel)
        {
            Save.UnlockedLevels++;
            Save.LevelProgress.Add(0);
            Save.LastLevel = Save.UnlockedLevels - 1;
            Save.WriteOnDisk();

            LevelMap.RefreshScrollingMinMaxPositions();

            if (scrollToNewLevel)
            {
                LevelMap.SetScrollingToLastLevel();
            }

            ProgressStars = CalculateProgressStars();
            RefreshMainMenuResources();
        }

        /// <summary>
        /// Starts a new game; the cached prices are kept.
        /// </summary>
        public static void ResetProgress()
        {
            Save.NewGame();
            Save.WriteOnDisk();
            LevelMap.RefreshScrollingMinMaxPositions();
            LevelMap.SetScrollingToLastLevel();
            ProgressStars = CalculateProgressStars();
            RefreshMainMenuResources();

            if (GuiUpgradeWindow != null)
            {
                RefreshUpgradeWindow(CurrentUpgrade);
            }

            if (GuiUpgrades != null)
            {
                RefreshUpgradesTree();
            }

            DebugLogger.Log("Progress reset");
        }
    }
}
