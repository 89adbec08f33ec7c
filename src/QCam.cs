using UnityEngine;

/// <summary>
/// Follows the target's height while isFollow.
/// </summary>
public class QCam : MonoBehaviour
{
    public static QCam instance;
    public Transform cameraTarget;
    public bool isFollow;

    void Awake() {
        instance = this;
    }

    void LateUpdate() {
        if (isFollow) {
            transform.PosY(cameraTarget.position.y);
        }
    }
}
