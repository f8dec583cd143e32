using UnityEngine;

public class NativeReviewRequest
{
    /// <summary>
    /// Empty body: calling this has no effect on any platform.
    /// </summary>
    static public void RequestReview()
    {
    }
}
