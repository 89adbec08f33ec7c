/*
 * Shows the main menu's stars, tili, wave progress and avatar from the data passed to OnOpen,
 * applies saved audio volumes and starts menu music on init, and every frame shows the video
 * button only while the stored tili is zero.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

public class MainView : BaseView
{
    public AudioVO audioVo;
    public Text star_t;
    public Text tili_t;
    public Image waveVal;

    public GameObject tili;
    public GameObject video_btn;

    public GameObject dailyGift;
    public GameObject waveGift;

    public Image avatar;

    public override void OnInit() {
        base.OnInit();

        RefreshDailyGift(false);
        RefreshWaveGift(false);

        // Uses audioVo as held at init; OnOpen later replaces it from data.
        AudioMgr.instance.SetSoundVol(Util.GetInt(audioVo.sound));
        AudioMgr.instance.SetMusicVol(Util.GetInt(audioVo.music));

        AudioMgr.instance.PlayMusic(AudioMgr.instance.MainBgmClip);


    }

    public override void OnOpen(Hashtable data) {
        InfoVO vo = data["InfoVO"] as InfoVO;
        RefreshStar(vo.star);
        RefreshTili(vo.tili);
        RefreshAvatar((int)data["UseRole"]);
        RefreshWaveCnt();
        audioVo = data["AudioVO"] as AudioVO;
    }

    public override void OnClose() {
    }

    /// <summary>
    /// Builds 00:0m:ss, padding seconds below 10, so (4, 7) gives "00:04:07".
    /// </summary>
    public void setCountdown(int m, int s) {
        Text tms = tili.GetComponent<Text>();
        if (s < 10) {
            tms.text = "00:0" + m + ":0" + s;
        }
        else {
            tms.text = "00:0" + m + ":" + s;
        }
    }

    void Update() {
        // Reads the stored tili every frame, defaulting to 10 when absent.
        int tili = PlayerPrefs.GetInt("tili", 10);
        if (tili == 0) {
            video_btn.SetActive(true);

        }
        else {
            video_btn.SetActive(false);
        }
    }

    public void setCountdownActive(bool flag) {
        tili.SetActive(flag);
    }

    public void RefreshStar(int num) {
        Debug.Log("Refresh Star " + num);
        star_t.text = num.ToString();
    }

    public void RefreshTili(int num) {
        tili_t.text = num.ToString();
    }

    public void RefreshDailyGift(bool state) {
        dailyGift.SetActive(state);
    }

    public void RefreshWaveGift(bool state) {
        waveGift.SetActive(state);
    }

    public void RefreshWaveCnt() {
        int cur_num = PlayerPrefs.GetInt("WaveCnt", 0);
        Debug.Log("curCnt " + cur_num);
        // Progress is the stored WaveCnt over 500, capped at 1; 250 gives a half-filled bar.
        waveVal.fillAmount = Mathf.Min(1, cur_num / 500f);

    }

    public int GetTili() {
        // Parses the label text, so it depends on RefreshTili having written a number.
        return int.Parse(tili_t.text);
    }

    public void RefreshAvatar(int idx) {
        Debug.Log("使用角色 " + idx);
        Debug.Log("使用角色 " + ResManager.role_Sheet.Count);
        // Loads the sprite from the Resources path me/<idx> and sizes the image to it.
        avatar.sprite = Resources.Load<Sprite>("me/" + idx);
        avatar.SetNativeSize();
    }
}
