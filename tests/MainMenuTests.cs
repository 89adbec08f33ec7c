using System;
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void PlaySpendsAStaminaPointAndStartsTheRun() {
        Start("isGuide=1");
        string heard = Run("click play_btn", "wait 2");
        Assert.Equal(9, Pref("tili"));
        Assert.NotNull(GameObject.Find("GameView"));
        Assert.NotNull(GameObject.Find("player"));
        Assert.InRange(heard.IndexOf("play begin"), 0, heard.IndexOf("play gameBgm (loop)"));
    }

    [Fact]
    public void PlayWithNoStaminaShakesTheCountdownInstead() {
        Start("tili=0");
        Transform tili = GameObject.Find("tili").transform;
        Run("click play_btn", "wait 0.05");
        Assert.NotEqual(0, tili.position.x);
        Run("wait 0.2");
        Assert.Equal(0, tili.position.x);
        Assert.Equal(0, Pref("tili"));
        Assert.Null(GameObject.Find("GameView"));
    }

    [Fact]
    public void StaminaComesBackAPointEveryFiveMinutesUpToTen() {
        Start("tili=8");
        Assert.Contains("Canvas/MainView/tili: 00:04:00\n", Run("wait 59.5", "show"));
        string shown = Run("wait 240", "show");
        Assert.Contains("Canvas/MainView/tili_t: 9\n", shown);
        Assert.Contains("Canvas/MainView/tili: 00:05:00\n", shown);
        shown = Run("wait 300", "show");
        Assert.Contains("Canvas/MainView/tili_t: 10\n", shown);
        Assert.DoesNotContain("Canvas/MainView/tili:", shown);
    }

    [Fact]
    public void VideoButtonOnlyAtNoStaminaAddsAPoint() {
        Start("tili=0");
        Assert.Contains("buttons: video_btn", Run("show"));
        Assert.Contains("interstitial", Run("click video_btn", "wait 0.1"));
        Assert.Equal(1, Pref("tili"));
        Assert.DoesNotContain("video_btn", Run("show"));
    }

    [Fact]
    public void DailyGiftGivesStarsOnceACalendarDay() {
        Start();
        Run("click daily_btn");
        Assert.InRange(Pref("star"), 1, 99);
        Assert.DoesNotContain("daily_btn", Run("show"));
        Start("DailyGift=" + DateTime.Today.ToString("yyyy-MM-dd"));
        Assert.DoesNotContain("daily_btn", Run("show"));
        Start("DailyGift=" + DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
        Assert.Contains("daily_btn", Run("show"));
    }

    [Fact]
    public void WaveGiftNeedsFiveHundredWavesAndTakesThemOff() {
        Start("WaveCnt=600");
        MainView menu = Find<MainView>("MainView");
        Assert.True(menu.waveGift.activeSelf);
        Assert.Contains("waveVal fill=0.2\n", Run("click waveCnt_btn", "show"));
        int star = Pref("star");
        Assert.InRange(star, 1, 99);
        Assert.Equal(100, Pref("WaveCnt"));
        Assert.False(menu.waveGift.activeSelf);
        Run("click waveCnt_btn");
        Assert.Equal(star, Pref("star"));
        Assert.Equal(100, Pref("WaveCnt"));
    }

    [Fact]
    public void SettingsTurnSoundAndMusicOffAndOnInTheMenusAudioVO() {
        Start();
        Transform panel = GameObject.Find("setting_btn").transform.parent.parent.Find("SettingView");
        Run("click setting_btn");
        Assert.Equal(0, panel.localScale.x);
        string shown = Run("wait 0.5", "show");
        Assert.Equal(1, panel.localScale.x);
        Assert.Contains("SettingView/sound_t: on\nCanvas/SettingView/music_t: on\n", shown);
        Assert.Contains("sound volume 0", Run("click sound_btn"));
        Assert.Contains("music volume 0", Run("click music_btn"));
        AudioVO vo = Find<MainView>("MainView").audioVo;
        Assert.False(vo.sound || vo.music);
        Assert.Contains("SettingView/sound_t: off\n", Run("show"));
        Assert.Contains("music volume 1", Run("click music_btn"));
        Assert.True(vo.music);
        Assert.DoesNotContain("SettingView", Run("click close_btn", "show"));
    }
}
