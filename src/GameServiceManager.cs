using UnityEngine;

/// <summary>
/// Saves the player data to the cloud and loads it back, where the cloud is available, then tells
/// the caller whether it could.
/// </summary>
public class GameServiceManager : EventSingleton<GameServiceManager>
{
    public void SaveCloud(System.Action<bool> onComplete)
    {
#if PLATFORM_IOS
        CallCloud(MonoSingleton<IOS_CloudSaveSystem>.Instance.SaveGameData, onComplete);
#else
        onComplete(false);
#endif
    }

    public void LoadCloud(System.Action<bool> onComplete)
    {
#if PLATFORM_IOS
        CallCloud(MonoSingleton<IOS_CloudSaveSystem>.Instance.LoadGameData, onComplete);
#else
        onComplete(false);
#endif
    }

#if PLATFORM_IOS
    /// <summary>
    /// iCloud is there on an iPhone where it answers that it is available.
    /// </summary>
    void CallCloud(System.Action work, System.Action<bool> onComplete)
    {
        bool available = Application.platform == RuntimePlatform.IPhonePlayer && MonoSingleton<IOS_CloudSaveSystem>.Instance.isAvailable();
        if (available)
        {
            work();
        }
        onComplete(available);
    }
#endif
}
