/// <summary>
/// Offered while a run is paused: continue or go home.
/// </summary>
public class PauseView : BaseView
{
}
