/// <summary>
/// Names the five alert views, from the video view to the pause view.
/// </summary>
public enum EAlert  {
    VideoView,
    SettingView,
    ShopView,
    EndView,
    PauseView
}
