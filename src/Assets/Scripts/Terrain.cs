/*
 * Gives monsters a tint per terrain type: warm off-white on standard ground, pale green in swamp,
 * plain white elsewhere.
 */
using UnityEngine;

namespace Assets.Scripts
{
    public class Terrain
    {
        public enum TerrainType
        {
            Standard,
            Swamp,
            Snow,
            Lava,
            Rocky
        }

        public static Color MonsterColor(TerrainType terrainType)
        {
            switch(terrainType)
            {
                case TerrainType.Standard:
                    return new Color(1.0f, 0.95f, 0.9f, 1);
                case TerrainType.Swamp:
                    return new Color(0.9f, 1.0f, 0.8f, 1);
                // Snow, Lava and Rocky fall through here, so monsters on them get no tint.
                default:
                    return new Color(1, 1, 1, 1);
            }
        }
    }
}
