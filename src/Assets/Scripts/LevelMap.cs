using System;

namespace Assets.Scripts
{
    /// <summary>
    /// The map is a row of slots: each world is LevelsInWorld levels, then a wall slot that must be
    /// broken to reach the next world. Scroll positions are slot indices.
    /// </summary>
    public class LevelMap
    {
        public const Int32 LevelsInWorld = 10;

        public static Single ScrollingMinPosition = 0;
        public static Single ScrollingMaxPosition = 0;
        public static Single ScrollingPosition = 0;

        public static Boolean IsLevel(Int32 slot)
        {
            return (slot + 1) % (LevelsInWorld + 1) != 0;
        }

        /// <summary>
        /// The map scrolls from the first slot to the last unlocked one.
        /// </summary>
        public static void RefreshScrollingMinMaxPositions()
        {
            ScrollingMinPosition = 0;
            ScrollingMaxPosition = Save.UnlockedLevels - 1;
        }

        public static void SetScrollingToLastLevel()
        {
            ScrollingPosition = Save.LastLevel;
        }
    }
}
