/*
 * A strange command that receives the skin proxy by injection; Execute has an empty body.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class GetRoleListCommand : Command
{
    [Inject]
    public SkinProxy skinProxy { get; set; }

    public override void Execute() {
    }
}
