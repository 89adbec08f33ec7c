/// <summary>
/// Two panel kinds, None and DoScale; None is the enum's default value.
/// </summary>
public enum EPanelType  {
    None,
    DoScale
}
