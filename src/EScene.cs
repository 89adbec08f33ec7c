/// <summary>
/// Names three scenes; the skin mediator and role commands dispatch MainView to leave.
/// </summary>
public enum EScene {
    MainView,
    SkinView,
    GameView
}
