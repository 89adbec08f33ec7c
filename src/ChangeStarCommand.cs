using strange.extensions.command.impl;

/// <summary>
/// Adds the given number of stars and shows the new total.
/// </summary>
public class ChangeStarCommand : Command
{
    [Inject] public int num { get; set; }
    [Inject] public InfoProxy infoProxy { get; set; }
    [Inject] public SRefreshStar refreshStar_signal { get; set; }

    public override void Execute() {
        infoProxy.ChangeStar(num);
        refreshStar_signal.Dispatch(infoProxy.GetStar());
    }
}
