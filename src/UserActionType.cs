/// <summary>
/// What a quest counts: STAGE is reached once; JUMP is counted up to the goal.
/// </summary>
public enum UserActionType
{
    STAGE,
    JUMP,
}
