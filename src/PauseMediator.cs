using UnityEngine;
using strange.extensions.mediation.impl;

/// <summary>
/// Lets time run again, and either resumes the run or goes back to the main menu.
/// </summary>
public class PauseMediator : Mediator
{
    [Inject] public PauseView v { get; set; }
    [Inject] public SEnterScene enterScene_signal { get; set; }

    public override void OnRegister() {
        v.OnInit();
        v.clickAction += OnClick;
    }

    private void OnClick(string btnName) {
        Time.timeScale = 1;
        v.gameObject.SetActive(false);
        if (btnName.Equals("home_btn")) {
            enterScene_signal.Dispatch(EScene.MainView);
        }
        else {
            GameView.instance.pause_btn.SetActive(true);
        }
    }
}
