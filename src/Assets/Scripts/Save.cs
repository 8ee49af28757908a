using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts
{
    /// <summary>
    /// The player's progress, kept in one file under Application.persistentDataPath, one value a line
    /// in the order of the fields below.
    /// </summary>
    public class Save
    {
        public enum IapSpecialOffersStates
        {
            NotOffered,
            Offered
        }

        public static Int64 Gold = 0;
        /// <summary>
        /// Progress of each upgrade, indexed by Upgrades.UpgradeType.
        /// </summary>
        public static Int32[] UpgradeProgress = new Int32[Main.CountEnum<Upgrades.UpgradeType>()];
        /// <summary>
        /// How many map slots are unlocked, walls included.
        /// </summary>
        public static Int32 UnlockedLevels = 1;
        /// <summary>
        /// Stars collected, one entry per unlocked map slot.
        /// </summary>
        public static List<Int32> LevelProgress = new List<Int32> { 0 };
        /// <summary>
        /// The map slot of the last level played.
        /// </summary>
        public static Int32 LastLevel = 0;
        public static IapSpecialOffersStates SpellbookOfferState = IapSpecialOffersStates.NotOffered;
        /// <summary>
        /// Unix time in milliseconds when the spellbook offer ends.
        /// </summary>
        public static Int64 SpellbookOfferEndDate = 0;
        /// <summary>
        /// The last price the store gave for each IapPurchaseType; String.Empty until one is stored.
        /// </summary>
        public static String[] CacheIapPrices = Enumerable.Repeat(String.Empty, Main.CountEnum<IapPurchaser.IapPurchaseType>()).ToArray();

        private static String FilePath()
        {
            return Path.Combine(Application.persistentDataPath, "save.txt");
        }

        /// <summary>
        /// Starts a new game; the cached prices are kept.
        /// </summary>
        public static void NewGame()
        {
            Gold = 0;
            UpgradeProgress = new Int32[Main.CountEnum<Upgrades.UpgradeType>()];
            UnlockedLevels = 1;
            LevelProgress = new List<Int32> { 0 };
            LastLevel = 0;
            SpellbookOfferState = IapSpecialOffersStates.NotOffered;
            SpellbookOfferEndDate = 0;
        }

        public static void WriteOnDisk()
        {
            File.WriteAllLines(FilePath(), new String[]
            {
                Gold.ToString(),
                String.Join("\t", UpgradeProgress),
                UnlockedLevels.ToString(),
                String.Join("\t", LevelProgress),
                LastLevel.ToString(),
                SpellbookOfferState.ToString(),
                SpellbookOfferEndDate.ToString(),
                String.Join("\t", CacheIapPrices)
            });
        }

        /// <summary>
        /// Reads the save back; with no save file it is a new game with no price cached.
        /// </summary>
        public static void ReadFromDisk()
        {
            NewGame();
            CacheIapPrices = Enumerable.Repeat(String.Empty, CacheIapPrices.Length).ToArray();

            if (!File.Exists(FilePath()))
            {
                return;
            }

            String[] lines = File.ReadAllLines(FilePath());
            Gold = Int64.Parse(lines[0]);
            UpgradeProgress = lines[1].Split('\t').Select(Int32.Parse).ToArray();
            UnlockedLevels = Int32.Parse(lines[2]);
            LevelProgress = lines[3].Split('\t').Select(Int32.Parse).ToList();
            LastLevel = Int32.Parse(lines[4]);
            SpellbookOfferState = Enum.Parse<IapSpecialOffersStates>(lines[5]);
            SpellbookOfferEndDate = Int64.Parse(lines[6]);
            CacheIapPrices = lines[7].Split('\t');
        }
    }
}
