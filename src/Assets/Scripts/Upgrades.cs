using System;

namespace Assets.Scripts
{
    /// <summary>
    /// Upgrades of the fort and its spells, bought with gold.
    /// </summary>
    public class Upgrades
    {
        public enum UpgradeType
        {
            FortHp,
            SpellDamage,
            SpellCooldown
        }

        /// <summary>
        /// Total progress of an upgrade at its max level.
        /// </summary>
        public const Int32 MaxProgress = 25;

        public static void AddUpgradeProgress(UpgradeType type, Int32 amount)
        {
            Save.UpgradeProgress[(Int32)type] = Math.Min(Save.UpgradeProgress[(Int32)type] + amount, MaxProgress);
        }
    }
}
