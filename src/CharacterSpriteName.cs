/// <summary>
/// The pose part of a character's sprite name.
/// </summary>
public enum CharacterSpriteName
{
    Idle_1,
    Foot_Idle,
}
