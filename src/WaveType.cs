/// <summary>
/// Lists five wave kinds, from single horizontal to cave, in order.
/// </summary>
public enum WaveType {

    Signle_Horizontal,
    Signle_Up,
    Signle_Down,
    Long,
    Cave
}
