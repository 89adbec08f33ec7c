using UnityEngine;

public static class TransformExtension
{
    /// <summary>
    /// Puts the transform under the parent at zero local position and unit scale.
    /// </summary>
    public static void SetParentAndNormalize(this Transform t, Transform parent) {
        t.SetParent(parent);
        t.localPosition = Vector3.zero;
        t.localScale = Vector3.one;
    }

    public static void PosX(this Transform t, float x) {
        Vector3 pos = t.position;
        pos.x = x;
        t.position = pos;
    }

    public static void PosY(this Transform t, float y) {
        Vector3 pos = t.position;
        pos.y = y;
        t.position = pos;
    }
}
