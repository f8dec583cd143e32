using UnityEngine;

public class NativeReviewRequest
{
    /// <summary>
    /// Asks the store for a review: on iOS through the engine's iOS call.
    /// </summary>
    static public void RequestReview()
    {
#if PLATFORM_IOS
        UnityEngine.iOS.Device.RequestStoreReview();
#endif
    }
}
