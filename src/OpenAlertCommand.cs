using System.Collections;
using UnityEngine;
using DG.Tweening;
using strange.extensions.command.impl;

/// <summary>
/// Shows the named alert over the open scene; the end of a run is counted into the saved values
/// before EndView shows it.
/// </summary>
public class OpenAlertCommand : Command
{
    [Inject] public EAlert alert { get; set; }
    [Inject] public InfoProxy infoProxy { get; set; }

    public override void Execute() {
        if (alert == EAlert.EndView) {
            infoProxy.AddRun(GameView.star_cnt, GameView.wave_cnt);
        }

        BaseView view = GameObject.Find("Canvas").transform.Find(alert.ToString()).GetComponent<BaseView>();
        view.gameObject.SetActive(true);
        if (view.panelType == EPanelType.DoScale) {
            view.transform.localScale = Vector3.zero;
            view.transform.DOScale(1, .3f);
        }

        Hashtable data = new Hashtable();
        data["AudioVO"] = infoProxy.GetAudioVO();
        data["Score"] = GameView.wave_cnt;
        view.OnOpen(data);
    }
}
