/*
 * Loads six clips from Resources/sound in Awake, publishes itself through the static instance, and
 * adds two AudioSources to its own object: one for overlapping one-shot effects and one that loops
 * a single music clip. The other methods use those sources, so they need Awake to have run first.
 */
using UnityEngine;

/// <summary>
/// Plays sounds and music on two sources, each with its own volume.
/// </summary>
public class AudioMgr : MonoBehaviour
{
    public static AudioMgr instance;

    public AudioClip MainBgmClip;
    public AudioClip GameBgmClip;
    public AudioClip BeginClip;
    public AudioClip UpClip;
    public AudioClip DownClip;
    public AudioClip DieClip;

    private AudioSource soundSource;
    private AudioSource musicSource;

    void Awake() {
        instance = this;
        MainBgmClip = Resources.Load<AudioClip>("sound/mainBgm");
        GameBgmClip = Resources.Load<AudioClip>("sound/gameBgm");
        BeginClip = Resources.Load<AudioClip>("sound/begin");
        UpClip = Resources.Load<AudioClip>("sound/up");
        DownClip = Resources.Load<AudioClip>("sound/down");
        DieClip = Resources.Load<AudioClip>("sound/die");

        soundSource = gameObject.AddComponent<AudioSource>();
        musicSource = gameObject.AddComponent<AudioSource>();
        musicSource.loop = true;
    }

    public void PlaySound(AudioClip clip) {
        // PlayOneShot plays on top of clips that are still sounding, so quick effects overlap
        // instead of cutting each other off.
        soundSource.PlayOneShot(clip);
    }

    public void PlayMusic(AudioClip clip) {
        musicSource.clip = clip;
        musicSource.Play();
    }

    public void StopMusic() {
        musicSource.Stop();
    }

    public void SetSoundVol(int vol) {
        Debug.Log("sound volume " + vol);
        soundSource.volume = vol;
    }

    public void SetMusicVol(int vol) {
        Debug.Log("music volume " + vol);
        musicSource.volume = vol;
    }
}
