/// <summary>
/// Base of the screens. Each screen overrides Awake and calls it first.
/// </summary>
public class UIMaster : GameEventHandler
{
    public virtual void Awake()
    {
    }
}
