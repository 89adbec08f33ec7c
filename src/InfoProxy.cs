using UnityEngine;

/// <summary>
/// The player's saved stars, best score, stamina and wave count, and the sound settings.
/// </summary>
public class InfoProxy
{
    private AudioVO audioVo = new AudioVO();

    public int GetStar() {
        return PlayerPrefs.GetInt("star", 0);
    }

    public void ChangeStar(int num) {
        PlayerPrefs.SetInt("star", GetStar() + num);
    }

    public int GetBest() {
        return PlayerPrefs.GetInt("best", 0);
    }

    public int GetTili() {
        return PlayerPrefs.GetInt("tili", 10);
    }

    public void ChangeTili(int num) {
        PlayerPrefs.SetInt("tili", GetTili() + num);
    }

    public AudioVO GetAudioVO() {
        return audioVo;
    }

    /// <summary>
    /// Keeps what a finished run earned: its stars, its score as best if higher, and its score
    /// towards the wave gift.
    /// </summary>
    public void AddRun(int star, int wave) {
        ChangeStar(star);
        if (wave > GetBest()) {
            PlayerPrefs.SetInt("best", wave);
        }
        PlayerPrefs.SetInt("WaveCnt", PlayerPrefs.GetInt("WaveCnt", 0) + wave);
    }
}
