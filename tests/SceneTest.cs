using System;
using System.Collections.Generic;
using UnityEngine;
using UserData;
using Xunit;

// The event bus and the singletons are static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Records every event the game sends.
/// </summary>
public class EventRecorder : GameEventHandler
{
    public List<GameEventType> received = new List<GameEventType>();

    void Awake()
    {
        foreach (GameEventType type in Enum.GetValues(typeof(GameEventType)))
        {
            RegisterGameEvent(type);
        }
    }

    public override void HandleGameEvent(GameEvent ge)
    {
        received.Add(ge.event_type);
    }
}

/// <summary>
/// Each test starts a fresh player on a fresh scene that has run its first frame, and tears the
/// scene down after.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected GameScene scene;
    protected EventRecorder events;

    protected SceneTest()
    {
        DataManager.GetData = new PlayerData();
        PlayerPrefs.DeleteAll();
        Application.platform = RuntimePlatform.IPhonePlayer;
        events = new GameObject("EventRecorder").AddComponent<EventRecorder>();
        scene = GameScene.Build();
        EngineLoop.Frame();
    }

    public void Dispose()
    {
        EngineLoop.DestroyAll();
    }

    protected string Caption(string key)
    {
        return TableManager.Instance.GetCaption(key);
    }
}
