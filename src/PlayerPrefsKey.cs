/// <summary>
/// PlayerPrefs keys; NJUtil.PlayerPrefs_Set stores each under its ToString name.
/// </summary>
public enum PlayerPrefsKey
{
    AppRate,
}
