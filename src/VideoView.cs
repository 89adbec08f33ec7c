/// <summary>
/// Offered on a run's first game over: watch a video to go on, or close to end the run.
/// </summary>
public class VideoView : BaseView
{
}
