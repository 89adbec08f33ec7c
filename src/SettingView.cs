/*
 * OnOpen keeps the AudioVO it is given, which is InfoProxy's shared object, so SettingMediator's
 * toggles change it in place; Refresh redraws both labels from it.
 */
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Shows whether sound and music are on.
/// </summary>
public class SettingView : BaseView
{
    public Text sound_t;
    public Text music_t;
    public AudioVO audioVo { get; private set; }

    public override void OnOpen(Hashtable data) {
        audioVo = data["AudioVO"] as AudioVO;
        Refresh();
    }

    public void Refresh() {
        sound_t.text = audioVo.sound ? "on" : "off";
        music_t.text = audioVo.music ? "on" : "off";
    }
}
