/*
 * Mediates the main menu view. On registration it initializes the view, subscribes to its button
 * clicks and to GiftManager's stamina and gift callbacks, wires the stamina and star refresh
 * signals to the view, and hands the view to GiftManager. Clicked button names are routed to
 * scene, alert, stamina and star signals, plus SDK events and ads. OnRemove drops the
 * refresh-signal listeners and GiftManager subscriptions, so those two methods must stay paired.
 */
using DG.Tweening;
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using strange.extensions.mediation.impl;

public class MainMediator : Mediator
{
    [Inject]
    public MainView v { get; set; }

    [Inject]
    public SEnterScene enterScene_signal { get; set; }

    [Inject]
    public SOpenAlert openAlert_signal { get; set; }

    [Inject]
    public SChangeTili changeTili_signal { get; set; }
    [Inject]
    public SChangeStar changeStar_signal { get; set; }
    [Inject]
    public SRefreshTili refreshTili_signal { get; set; }
    [Inject]
    public SRefreshStar refreshStar_signal { get; set; }



    public override void OnRegister()
    {
        // OnInit runs before any subscription, so the view is set up before a click or refresh can
        // reach it.
        v.OnInit();
        v.clickAction += OnClick;
        GiftManager.instance.addTili_action += AddTili;
        GiftManager.instance.refreshGift_action += RefreshGift;

        AddListener();
        // GetMainView is called last, after every listener is attached.
        GiftManager.instance.GetMainView(v);
    }

    public override void OnRemove()
    {
        RemoveListener();
        GiftManager.instance.addTili_action -= AddTili;
        GiftManager.instance.refreshGift_action -= RefreshGift;
    }

    void AddListener()
    {
        refreshTili_signal.AddListener(v.RefreshTili);
        refreshStar_signal.AddListener(v.RefreshStar);
    }

    void RemoveListener()
    {
        refreshTili_signal.RemoveListener(v.RefreshTili);
        refreshStar_signal.RemoveListener(v.RefreshStar);
    }

    void AddTili()
    {
        // A GiftManager stamina callback always adds exactly one point.
        changeTili_signal.Dispatch(1);
    }

    void RefreshGift(bool isReset)
    {
        Debug.Log("刷新奖励1");
    }

    void OnClick(string btnName)
    {
        Debug.Log(btnName);
        switch (btnName)
        {
            case "play_btn":
                // With zero or less stamina the tili object shakes for 0.15 seconds instead of
                // starting a game; otherwise one point is spent before the game scene is
                // requested.
                if (v.GetTili() <= 0)
                {
                    GameObject.Find("tili").transform.DOShakePosition(0.15f, 6f, 20, 90f, false, true);
                    break;
                }
                changeTili_signal.Dispatch(-1);
                enterScene_signal.Dispatch(EScene.GameView);
                break;
            case "skin_btn":
                enterScene_signal.Dispatch(EScene.SkinView);
                break;
            case "rank_btn":
                break;
            case "setting_btn":
                openAlert_signal.Dispatch(EAlert.SettingView);
                break;
            case "waveCnt_btn":
                // The wave gift can be claimed only once the wave bar's fill reaches 1.
                if (v.waveVal.fillAmount >= 1)
                {
                    // Integer Random.Range excludes its upper bound, so the star reward is 1 to
                    // 99.
                    changeStar_signal.Dispatch(UnityEngine.Random.Range(1, 100));
                    GiftManager.instance.LqWaveGift();
                }
                break;
            case "daily_btn":
                SdkMgr.Event("mrjl");
                // The daily reward is granted whether or not an ad was ready to show.
                if (SdkMgr.IsInsertReady())
                {
                    SdkMgr.ShowInsert();
                }
                changeStar_signal.Dispatch(UnityEngine.Random.Range(1, 100));
                GiftManager.instance.LqDailyGift();
                break;
            case "video_btn":
                SdkMgr.Event("sp");
                if (SdkMgr.IsInsertReady())
                {
                    SdkMgr.ShowInsert();
                    Debug.Log("观看视频");
                    changeTili_signal.Dispatch(1);
                }
                break;
        }
    }



    static Dictionary<string, int> an;
}
