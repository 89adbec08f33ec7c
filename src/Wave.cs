/*
 * A component type that declares no members beyond MonoBehaviour's.
 */
using UnityEngine;

public class Wave : MonoBehaviour
{
}
