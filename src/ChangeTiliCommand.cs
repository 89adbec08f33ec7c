using strange.extensions.command.impl;

/// <summary>
/// Adds the given number of stamina points and shows the new total.
/// </summary>
public class ChangeTiliCommand : Command
{
    [Inject] public int num { get; set; }
    [Inject] public InfoProxy infoProxy { get; set; }
    [Inject] public SRefreshTili refreshTili_signal { get; set; }

    public override void Execute() {
        infoProxy.ChangeTili(num);
        refreshTili_signal.Dispatch(infoProxy.GetTili());
    }
}
