/// <summary>
/// One delivery of an event to one handler. The Read methods take the arguments in the order they
/// were sent.
/// </summary>
public class GameEvent
{
    public GameEventType event_type;

    object classData;
    object[] args;
    int readIndex = 0;

    public GameEvent(GameEventType type, object classData, object[] args)
    {
        event_type = type;
        this.classData = classData;
        this.args = args;
    }

    public object ReadClass()
    {
        return classData;
    }

    public bool ReadBool()
    {
        return (bool)args[readIndex++];
    }

    public int ReadInt()
    {
        return (int)args[readIndex++];
    }

    public string ReadString()
    {
        return (string)args[readIndex++];
    }

    public T ReadEnum<T>() where T : struct, System.Enum
    {
        return (T)System.Enum.ToObject(typeof(T), args[readIndex++]);
    }
}
