/*
 * Checks the monster tint for each terrain type: Standard and Swamp get their own colors, and Lava
 * stays plain white.
 */
using Assets.Scripts;
using UnityEngine;
using Xunit;

public class TerrainTests
{
    [Fact]
    public void MonsterColor_TintsStandardAndSwamp_LeavesOthersWhite()
    {
        Assert.Equal(new Color(1.0f, 0.95f, 0.9f, 1), Terrain.MonsterColor(Terrain.TerrainType.Standard));
        Assert.Equal(new Color(0.9f, 1.0f, 0.8f, 1), Terrain.MonsterColor(Terrain.TerrainType.Swamp));
        Assert.Equal(new Color(1, 1, 1, 1), Terrain.MonsterColor(Terrain.TerrainType.Lava));
    }
}
