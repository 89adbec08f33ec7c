using strange.extensions.command.impl;

/// <summary>
/// Unlocks one role when both the saved best and star totals reach its thresholds, spends the star
/// threshold, saves the role and then broadcasts the new role list and star total.
/// </summary>
public class UnlockRoleCommand : Command {

    [Inject] public int unlockIdx { get; set; }
    [Inject] public SkinProxy skinProxy { get; set; }
    [Inject] public InfoProxy infoProxy { get; set; }
    [Inject] public SRefreshRole refreshRole_signal { get; set; }
    [Inject] public SRefreshStar refreshStar_signal { get; set; }

    public override void Execute()
    {
        int starLine = skinProxy.GetStarLine()[unlockIdx];
        // Example: role 2 needs best 100 and star 150; with best 120 and star 200 it unlocks and
        // the star total drops to 50.
        if (infoProxy.GetBest() >= skinProxy.GetBestLine()[unlockIdx] && infoProxy.GetStar() >= skinProxy.GetStarLine()[unlockIdx])
        {
            // Sends an SdkMgr event for indices 1 to 5; index 0 sends none.
            switch (unlockIdx)
            {
                case 1: SdkMgr.Event("pf2"); break;
                case 2: SdkMgr.Event("pf3"); break;
                case 3: SdkMgr.Event("pf4"); break;
                case 4: SdkMgr.Event("pf5"); break;
                case 5: SdkMgr.Event("pf6"); break;
            }
            infoProxy.ChangeStar(-starLine);
            skinProxy.UnlockRole(unlockIdx);
            // Dispatched after saving so the view's lock refresh sees the new role.
            refreshRole_signal.Dispatch(skinProxy.GetAllRole());
            refreshStar_signal.Dispatch(infoProxy.GetStar());
        }
    }
}
