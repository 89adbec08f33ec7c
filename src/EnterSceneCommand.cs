/*
 * Works under the object named Canvas: every active panel named after an EScene value gets OnClose
 * and is deactivated. Then the named panel is activated and given one table of values drawn from
 * InfoProxy and SkinProxy.
 */
using System;
using System.Collections;
using UnityEngine;
using strange.extensions.command.impl;

/// <summary>
/// Closes the open scene view and opens the named one with what it shows; the open view itself is
/// closed and opened again.
/// </summary>
public class EnterSceneCommand : Command
{
    [Inject] public EScene scene { get; set; }
    [Inject] public InfoProxy infoProxy { get; set; }
    [Inject] public SkinProxy skinProxy { get; set; }

    public override void Execute() {
        Transform canvas = GameObject.Find("Canvas").transform;
        foreach (EScene s in Enum.GetValues(typeof(EScene))) {
            // Every EScene value must name a direct child of Canvas; for a missing one Find
            // returns null and .gameObject throws.
            GameObject open = canvas.Find(s.ToString()).gameObject;
            if (open.activeSelf) {
                open.GetComponent<BaseView>().OnClose();
                open.SetActive(false);
            }
        }

        // One table serves every scene, and each view's OnOpen reads only the keys it needs.
        Hashtable data = new Hashtable();
        data["InfoVO"] = new InfoVO(infoProxy.GetStar(), infoProxy.GetTili());
        data["UseRole"] = skinProxy.GetUseRole();
        data["AudioVO"] = infoProxy.GetAudioVO();
        data["StarLine"] = skinProxy.GetStarLine();
        data["BestLine"] = skinProxy.GetBestLine();
        data["Star"] = infoProxy.GetStar();
        data["Roles"] = skinProxy.GetAllRole();

        GameObject view = canvas.Find(scene.ToString()).gameObject;
        view.SetActive(true);
        view.GetComponent<BaseView>().OnOpen(data);
    }
}
