using UnityEngine;

/// <summary>
/// Helpers shared by the game's files.
/// </summary>
public static class NJUtil
{
    /// <summary>
    /// Delivers the event at once to every handler registered for its type.
    /// </summary>
    public static void SendGameEvent(GameEventType type, object classData = null, params object[] args)
    {
        GameEventHandler.Deliver(type, classData, args);
    }

    /// <summary>
    /// Panels are laid out for a 9:16 screen; on a 3:4 screen one is scaled to 0.75 (9/16 over 3/4)
    /// so it fits. Other screens leave it as it is.
    /// </summary>
    public static void Resize3vs4(Transform transform)
    {
        if (Screen.width * 4 == Screen.height * 3)
        {
            transform.localScale = new Vector3(0.75f, 0.75f, 1f);
        }
    }

    public static void SetText(ref UILabel label, string text)
    {
        label.text = text;
    }

    /// <summary>
    /// The character's sprite with the pose, such as "char_01_Idle_1".
    /// </summary>
    public static void ChangeSprite(UISprite sprite, TableContext_Data.Character_Node charData, CharacterSpriteName spriteName)
    {
        sprite.spriteName = string.Format("{0}_{1}", charData.sprite_name, spriteName);
    }

    public static void PlayerPrefs_Set(PlayerPrefsKey key, int value)
    {
        PlayerPrefs.SetInt(key.ToString(), value);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The product code for this build's platform.
    /// </summary>
    public static string GetINAPPCode(TableContext_Data.InApp_Node inappData)
    {
#if PLATFORM_IOS
        return inappData.ios_code;
#else
        return inappData.android_code;
#endif
    }
}
