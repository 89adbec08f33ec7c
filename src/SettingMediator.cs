using strange.extensions.mediation.impl;

/// <summary>
/// Turns sound or music off and on, applied through AudioMgr and kept in the AudioVO.
/// </summary>
public class SettingMediator : Mediator
{
    [Inject] public SettingView v { get; set; }

    public override void OnRegister() {
        v.OnInit();
        v.clickAction += OnClick;
    }

    private void OnClick(string btnName) {
        switch (btnName) {
            case "sound_btn":
                v.audioVo.sound = !v.audioVo.sound;
                AudioMgr.instance.SetSoundVol(Util.GetInt(v.audioVo.sound));
                break;
            case "music_btn":
                v.audioVo.music = !v.audioVo.music;
                AudioMgr.instance.SetMusicVol(Util.GetInt(v.audioVo.music));
                break;
            case "close_btn":
                v.gameObject.SetActive(false);
                break;
        }
        v.Refresh();
    }
}
