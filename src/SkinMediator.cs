using System;
using strange.extensions.mediation.impl;
using UnityEngine;

/// <summary>
/// Connects the skin screen to the rest of the game through signals. On register it initialises the
/// view, turns its button clicks into unlock, use and scene-change signals, and binds the star,
/// role-list and role-lock refresh signals to view methods; OnRemove undoes the same bindings.
/// Payment callbacks from the shared SdkMgr instance become star-change dispatches.
/// </summary>
public class SkinMediator : Mediator {

    [Inject] public SkinView v { get; set; }
    [Inject] public SEnterScene enterScene_signal { get; set; }
    [Inject] public SOpenAlert openAlert_signal { get; set; }
    [Inject] public SRefreshRoleList refreshRoleList_signal { get; set; }
    [Inject] public SChangeStar changeStar_signal { get; set; }
    [Inject] public SRefreshStar refreshStar_signal { get; set; }
    [Inject] public SUnlockRole unlockRole_signal { get; set; }
    [Inject] public SRefreshRole refreshRole_signal { get; set; }
    [Inject] public SUseRole useRole_signal { get; set; }

    public override void OnRegister()
    {
        v.OnInit();
        v.clickAction += OnClick;
        // SdkMgr.instance outlives this mediator, so this handler must be detached in OnRemove or
        // it keeps running after the screen is gone.
        SdkMgr.instance.onSdkPay_action+= OnSdkPay;
        refreshStar_signal.AddListener(v.RefreshStar);
        refreshRoleList_signal.AddListener(v.RefreshRoleList);
        refreshRole_signal.AddListener(v.RefreshRoleLock);
    }

    /// <summary>
    /// Removes every listener added on register.
    /// </summary>
    public override void OnRemove()
    {
        v.clickAction -= OnClick;
        SdkMgr.instance.onSdkPay_action -= OnSdkPay;
        refreshStar_signal.RemoveListener(v.RefreshStar);
        refreshRoleList_signal.RemoveListener(v.RefreshRoleList);
        refreshRole_signal.RemoveListener(v.RefreshRoleLock);
    }

    /// <summary>
    /// Receives a payment amount and forwards it unchanged as a star change.
    /// </summary>
    private void OnSdkPay(int num)
    {
        changeStar_signal.Dispatch(num);
        // Adds the lock-refresh listener again on each payment, unless it is still attached.
        refreshRole_signal.AddListener(v.RefreshRoleLock);
    }

    private void OnClick(string btnName)
    {
        // Button names carry a role index after '#'; for example "unlock_btn#3" dispatches an
        // unlock for role 3.
        if (btnName.Substring(0, 6).Equals("unlock"))
        {
            Debug.Log("解锁 " + btnName.Split('#')[1]);
            unlockRole_signal.Dispatch(int.Parse(btnName.Split('#')[1]));
        }
        // Any name that is not an avatar button, unlock names included, goes on to the switch
        // below.
        if (btnName.Substring(0, 6).Equals("avatar"))
        {
            Debug.Log("使用 " + btnName.Split('#')[1]);
            useRole_signal.Dispatch(int.Parse(btnName.Split('#')[1]));
        }
        else
            switch (btnName)
            {
                case "close_btn":
                    enterScene_signal.Dispatch(EScene.MainView);
                    break;
                case "shop_btn":
                    break;
                // -1 asks UseRoleCommand to pick a random unlocked role instead of a given one.
                case "random_btn":
                    useRole_signal.Dispatch(-1);
                    break;
            }
    }
}
