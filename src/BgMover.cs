using UnityEngine;

/// <summary>
/// Scrolls the background left while isBgMove.
/// </summary>
public class BgMover : MonoBehaviour
{
    public static bool isBgMove;
    public float speed = 1;

    void Update() {
        if (isBgMove) {
            transform.Translate(Vector2.left * speed * Time.deltaTime);
        }
    }
}
