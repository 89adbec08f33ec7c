using UnityEngine;
using DG.Tweening;

/// <summary>
/// One block of the track: it spans 6 units per width from its x minus 3, its left and right
/// edges stand that many steps high, and each step is 1.11 units.
/// </summary>
public class Block : MonoBehaviour
{
    public int width = 1;
    public int left;
    public int right;
    public BlockType btype;
    public GameObject star;

    /// <summary>
    /// y is the upper edge: H and Long lie at y, Up rises from y-1 to y, Down falls from y to y-1.
    /// </summary>
    public void SetPos(float x, int y, BlockType type) {
        btype = type;
        left = type.Equals(BlockType.Up) ? y - 1 : y;
        right = type.Equals(BlockType.Down) ? y - 1 : y;
        transform.PosX(x);
        transform.PosY(1.11f * left);
    }

    public void MoveAndRefresh(int step, float duration) {
        left += step;
        right += step;
        transform.DOMoveY(1.11f * left, duration);
    }

    public void AddStar() {
        star.SetActive(true);
    }

    public void ClearStar() {
        star.SetActive(false);
    }

    /// <summary>
    /// True once the right edge has scrolled past the left of the view, at x -15.
    /// </summary>
    public bool CheckLeftOut() {
        return transform.position.x - 3 + 6 * width < -15;
    }
}
