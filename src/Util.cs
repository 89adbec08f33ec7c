/*
 * Small random and conversion helpers; GetInt maps true to 1, and GetBool maps any nonzero value
 * to true.
 */
using UnityEngine;

public static class Util
{
    /// <summary>
    /// An int in [0, 10000).
    /// </summary>
    public static int GetRand() {
        return Random.Range(0, 10000);
    }

    public static int GetSign() {
        // The int overload of Random.Range excludes its maximum, so this gives -1 or 1 with equal
        // chance.
        return Random.Range(0, 2) == 0 ? -1 : 1;
    }

    public static int GetInt(bool b) {
        return b ? 1 : 0;
    }

    public static bool GetBool(int i) {
        return i != 0;
    }

    public static Transform GetGameWorld() {
        return GameObject.Find("GameWorld").transform;
    }
}
