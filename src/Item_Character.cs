using UnityEngine;

/// <summary>
/// The player's character, made by PlayerController.
/// </summary>
public class Item_Character : MonoBehaviour
{
    public enum JumpType
    {
        AutoJump,
        Jetpack,
    }

    public Vector3 GetLandingPosition
    {
        get { return transform.localPosition; }
    }

    /// <summary>
    /// Lands the character on target: it moves there, the target holds it, and OnGroundedCharacter
    /// is sent with the target's row number.
    /// </summary>
    public void Jump(JumpType type, TouchPosition touch, float x, Vector3 landing, Item_Foothold target)
    {
        transform.localPosition = new Vector3(x, landing.y, landing.z);
        target.mStateInfo.isGroundedCharacter = true;
        NJUtil.SendGameEvent(GameEventType.OnGroundedCharacter, null, target.GetNumber);
    }
}
