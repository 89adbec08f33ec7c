using System;
using strange.extensions.command.impl;

/// <summary>
/// Selects the current role and returns to the main view, using either a given unlocked index or,
/// for -1, a random unlocked one.
/// </summary>
public class UseRoleCommand : Command {

    [Inject] public int useIdx { get; set; }
    [Inject] public SkinProxy skinProxy { get; set; }
    [Inject] public SEnterScene enterScene_signal { get; set; }

    public override void Execute()
    {
        if (useIdx == -1)
        {
            int[] roles = skinProxy.GetAllRole();
            // Integer Random.Range excludes the upper bound, so any stored entry can be picked;
            // duplicate entries raise that role's odds.
            skinProxy.UseRole(roles[UnityEngine.Random.Range(0, roles.Length)]);
            enterScene_signal.Dispatch(EScene.MainView);
        }
        else
        {
            // A locked index does nothing, not even leaving the screen.
            if (skinProxy.CheckRole(skinProxy.GetAllRole(),useIdx))
            {
                skinProxy.UseRole(useIdx);
                enterScene_signal.Dispatch(EScene.MainView);
            }
        }
    }
}
