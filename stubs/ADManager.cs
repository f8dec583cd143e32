// Stand-in for the ad network: ViewVideo reports the video as watched, unless a test's own call has
// said that no video is ready. Not the ad network's code.

/// <summary>
/// Shows rewarded videos.
/// </summary>
public class ADManager : MonoSingleton<ADManager>
{
    bool videoReady = true;

    /// <summary>
    /// For a test: whether the network has a video ready.
    /// </summary>
    public void SetVideoReady(bool ready)
    {
        videoReady = ready;
    }

    public void ViewVideo(System.Action<bool> onComplete)
    {
        System.Console.WriteLine("[ads] rewarded video " + (videoReady ? "watched" : "not ready"));
        onComplete(videoReady);
    }
}
