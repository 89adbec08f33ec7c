/*
 * Load caches four prefabs from the Resources root and builds role_Sheet from a new SkinProxy,
 * pairing the star and best thresholds at each index; only role 0 is given true.
 * GameContext.Launch calls it first.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The block and player prefabs, and one RoleVO per character.
/// </summary>
public static class ResManager
{
    public static GameObject block_prefab;
    public static GameObject blockLong_prefab;
    public static GameObject blockCross_prefab;
    public static GameObject player_prefab;
    public static List<RoleVO> role_Sheet;

    public static void Load() {
        block_prefab = Resources.Load<GameObject>("block");
        blockLong_prefab = Resources.Load<GameObject>("block_long");
        blockCross_prefab = Resources.Load<GameObject>("block_cross");
        player_prefab = Resources.Load<GameObject>("player");

        SkinProxy skin = new SkinProxy();
        role_Sheet = new List<RoleVO>();
        // GetBestLine must be at least as long as GetStarLine, or the index fails.
        for (int i = 0; i < skin.GetStarLine().Length; i++) {
            role_Sheet.Add(new RoleVO(skin.GetStarLine()[i], skin.GetBestLine()[i], i == 0));
        }
    }
}
