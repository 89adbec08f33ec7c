using strange.extensions.mediation.impl;

/// <summary>
/// Routes the pause button, and opens the revive offer on a run's first game over, the end after.
/// </summary>
public class GameMediator : Mediator
{
    [Inject] public GameView v { get; set; }
    [Inject] public SOpenAlert openAlert_signal { get; set; }

    public override void OnRegister() {
        v.OnInit();
        v.clickAction += OnClick;
        v.gameover_action += OnGameover;
    }

    private void OnClick(string btnName) {
        if (btnName.Equals("pause_btn")) {
            v.SetPause();
        }
    }

    private void OnGameover() {
        if (v.showedVideo) {
            openAlert_signal.Dispatch(EAlert.EndView);
            return;
        }
        v.showedVideo = true;
        openAlert_signal.Dispatch(EAlert.VideoView);
    }
}
