using System;
using System.Collections;
using UnityEngine.UI;
using strange.extensions.mediation.impl;

/// <summary>
/// A scene or alert panel: its buttons report their names through clickAction.
/// </summary>
public class BaseView : View
{
    public Action<string> clickAction;
    public EPanelType panelType;

    public virtual void OnInit() {
        foreach (Button btn in GetComponentsInChildren<Button>(true)) {
            string btnName = btn.name;
            btn.onClick.AddListener(() => {
                if (null != clickAction) {
                    clickAction(btnName);
                }
            });
        }
    }

    public virtual void OnOpen(Hashtable data) {
    }

    public virtual void OnClose() {
    }
}
