using UnityEngine;

/// <summary>
/// Calls OnCompleteAnimation when the animation's end event fires.
/// </summary>
public class AnimationEnd : MonoBehaviour
{
    public System.Action OnCompleteAnimation;

    /// <summary>
    /// The animation's end event.
    /// </summary>
    public void OnAnimationEnd()
    {
        if (OnCompleteAnimation != null)
        {
            OnCompleteAnimation();
        }
    }
}
