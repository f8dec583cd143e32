/// <summary>
/// Three screen zones a touch can fall in, from left to right.
/// </summary>
public enum TouchPosition
{
    Left,
    Center,
    Right,
}
