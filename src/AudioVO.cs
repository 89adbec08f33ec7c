using System;

/// <summary>
/// Whether sound and music are on; both are by default.
/// </summary>
[Serializable]
public class AudioVO  {

    public bool sound { get; set; } = true;
    public bool music { get; set; } = true;
}
