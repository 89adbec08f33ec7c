using System;
using UnityEngine;

/// <summary>
/// Gives stamina back one point every 5 minutes while below 10, and keeps the daily and wave gifts.
/// </summary>
public class GiftManager : MonoBehaviour
{
    public static GiftManager instance;
    public Action addTili_action;
    public Action<bool> refreshGift_action;

    private MainView mainView;
    private float countdown = 300;

    void Awake() {
        instance = this;
    }

    public void GetMainView(MainView v) {
        mainView = v;
        RefreshGift();
    }

    void Update() {
        if (null == mainView) {
            return;
        }

        bool below = PlayerPrefs.GetInt("tili", 10) < 10;
        mainView.setCountdownActive(below);
        if (!below) {
            countdown = 300;
            return;
        }

        countdown -= Time.deltaTime;
        if (countdown <= 0) {
            countdown = 300;
            if (null != addTili_action) {
                addTili_action();
            }
        }
        int left = (int)Math.Ceiling(countdown);
        mainView.setCountdown(left / 60, left % 60);
    }

    /// <summary>
    /// The daily gift is there until it is taken today; the wave gift once 500 waves are stored.
    /// </summary>
    private void RefreshGift() {
        bool isReset = PlayerPrefs.GetString("DailyGift", "") != Today();
        mainView.RefreshDailyGift(isReset);
        mainView.RefreshWaveGift(PlayerPrefs.GetInt("WaveCnt", 0) >= 500);
        if (null != refreshGift_action) {
            refreshGift_action(isReset);
        }
    }

    /// <summary>
    /// The day as the daily gift's claim is saved and compared.
    /// </summary>
    private static string Today() {
        return DateTime.Today.ToString("yyyy-MM-dd");
    }

    public void LqDailyGift() {
        PlayerPrefs.SetString("DailyGift", Today());
        RefreshGift();
    }

    public void LqWaveGift() {
        PlayerPrefs.SetInt("WaveCnt", PlayerPrefs.GetInt("WaveCnt", 0) - 500);
        mainView.RefreshWaveCnt();
        RefreshGift();
    }
}
