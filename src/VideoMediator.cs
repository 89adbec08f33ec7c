using strange.extensions.mediation.impl;

/// <summary>
/// Shows the revive video, whose completion runs GameView.ReGame; with none ready the game view
/// is entered again with Completed set; closing ends the run.
/// </summary>
public class VideoMediator : Mediator
{
    [Inject] public VideoView v { get; set; }
    [Inject] public SEnterScene enterScene_signal { get; set; }
    [Inject] public SOpenAlert openAlert_signal { get; set; }

    public override void OnRegister() {
        v.OnInit();
        v.clickAction += OnClick;
    }

    private void OnClick(string btnName) {
        v.gameObject.SetActive(false);
        if (btnName.Equals("close_btn")) {
            openAlert_signal.Dispatch(EAlert.EndView);
        }
        else if (SdkMgr.IsVideoReady()) {
            SdkMgr.ShowVideo();
        }
        else {
            GameView.Completed = true;
            enterScene_signal.Dispatch(EScene.GameView);
        }
    }
}
