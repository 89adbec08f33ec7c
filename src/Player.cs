using System;
using UnityEngine;

/// <summary>
/// Rides the block under it at a fixed x; a vertical swipe asks to raise or lower that block.
/// </summary>
public class Player : MonoBehaviour
{
    public static float PlayerPosX = -4f;

    public Action<int> move_action;
    public Action gameover_action;
    public Action addStar_action;

    private float downY;

    /// <summary>
    /// Up at least 50 px is +1, at least 300 px +2; down at least 50 px is -1.
    /// </summary>
    void Update() {
        if (Input.GetMouseButtonDown(0)) {
            downY = Input.mousePosition.y;
        }
        if (Input.GetMouseButtonUp(0) && null != move_action) {
            float dy = Input.mousePosition.y - downY;
            if (dy >= 300) {
                move_action(2);
            }
            else if (dy >= 50) {
                move_action(1);
            }
            else if (dy <= -50) {
                move_action(-1);
            }
        }
    }

    /// <summary>
    /// Stands on the block's surface, following its slope (height 0 at y -0.85), and takes its
    /// star on reaching it.
    /// </summary>
    public void RefreshPos(Block b) {
        if (null == b) {
            if (null != gameover_action) {
                gameover_action();
            }
            return;
        }

        // The same 0.8 shift as GameView's block check, so the slope ends where the next block starts.
        float t = Mathf.Clamp((PlayerPosX - b.transform.position.x + 3 - .8f) / (6 * b.width), 0, 1);
        transform.PosY(b.transform.position.y - .85f + 1.11f * (b.right - b.left) * t);

        if (b.star.activeSelf && PlayerPosX >= b.star.transform.position.x) {
            b.ClearStar();
            if (null != addStar_action) {
                addStar_action();
            }
        }
    }

    public void ChangeAvatar(int idx) {
        GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("me/" + idx);
    }
}
