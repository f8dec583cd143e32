/// <summary>
/// MonoSingleton for a GameEventHandler.
/// </summary>
public class EventSingleton<T> : GameEventHandler where T : GameEventHandler
{
    public static T Instance
    {
        get { return MonoSingleton<T>.Instance; }
    }
}
