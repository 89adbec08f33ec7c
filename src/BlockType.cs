/// <summary>
/// Enumerates four block kinds: H, Up, Down and Long, in that order.
/// </summary>
public enum BlockType  {
    H,Up,Down,Long
}
