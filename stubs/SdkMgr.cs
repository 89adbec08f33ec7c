// Stand-in for the ad, analytics and payment SDK: it logs what it is asked to show or record,
// never pays by itself, and plays the revive video at once while one is ready.
using System;
using UnityEngine;

public class SdkMgr
{
    public static SdkMgr instance = new SdkMgr();
    public static bool videoReady = true;

    public Action<int> onSdkPay_action;
    public Action<bool> completeVideo;

    public static void Event(string name) => Debug.Log("SdkMgr: event " + name);
    public static bool IsInsertReady() => true;
    public static void ShowInsert() => Debug.Log("SdkMgr: interstitial shown");
    public static void ShowBanner(bool show) => Debug.Log("SdkMgr: banner " + (show ? "shown" : "hidden"));
    public static bool IsVideoReady() => videoReady;

    public static void ShowVideo()
    {
        Debug.Log("SdkMgr: video shown");
        instance.completeVideo?.Invoke(true);
    }
}
