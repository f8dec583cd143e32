using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A behaviour that receives the events it registers for. The registry is shared by the whole game.
/// </summary>
public class GameEventHandler : MonoBehaviour
{
    static Dictionary<GameEventType, List<GameEventHandler>> handlers = new Dictionary<GameEventType, List<GameEventHandler>>();

    List<GameEventType> registeredTypes = new List<GameEventType>();

    public void RegisterGameEvent(GameEventType type)
    {
        if (!handlers.ContainsKey(type))
        {
            handlers[type] = new List<GameEventHandler>();
        }
        if (!handlers[type].Contains(this))
        {
            handlers[type].Add(this);
            registeredTypes.Add(type);
        }
    }

    /// <summary>
    /// Removes this handler from every type it registered for.
    /// </summary>
    public void UnregisterGameEvent()
    {
        foreach (var type in registeredTypes)
        {
            handlers[type].Remove(this);
        }
        registeredTypes.Clear();
    }

    public virtual void OnDestroy()
    {
        UnregisterGameEvent();
    }

    public virtual void HandleGameEvent(GameEvent ge)
    {
    }

    /// <summary>
    /// Delivers at once to a copy of the handler list, so handlers may register and unregister while
    /// handling. Each handler reads its own GameEvent.
    /// </summary>
    public static void Deliver(GameEventType type, object classData, object[] args)
    {
        if (!handlers.ContainsKey(type))
        {
            return;
        }
        foreach (var handler in handlers[type].ToArray())
        {
            handler.HandleGameEvent(new GameEvent(type, classData, args));
        }
    }
}
