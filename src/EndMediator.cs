/*
 * Sets up EndView's buttons; any button, whatever its name, hides the panel and dispatches
 * SEnterScene for MainView.
 */
using strange.extensions.mediation.impl;

/// <summary>
/// Goes back to the main menu.
/// </summary>
public class EndMediator : Mediator
{
    [Inject] public EndView v { get; set; }
    [Inject] public SEnterScene enterScene_signal { get; set; }

    public override void OnRegister() {
        v.OnInit();
        v.clickAction += OnClick;
    }

    private void OnClick(string btnName) {
        v.gameObject.SetActive(false);
        enterScene_signal.Dispatch(EScene.MainView);
    }
}
