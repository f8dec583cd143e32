using UnityEngine;
using System.Runtime.InteropServices;

public class IOS_CloudSaveSystem : MonoSingleton<IOS_CloudSaveSystem>
{
#if PLATFORM_IOS
    [DllImport("__Internal")]
    private static extern void iCloudKV_Synchronize();

    [DllImport("__Internal")]
    private static extern void iCloudKV_SetInt(string key, int value);

    [DllImport("__Internal")]
    private static extern void iCloudKV_SetFloat(string key, float value);

    [DllImport("__Internal")]
    private static extern void iCloudKV_SetString(string key, string value);

    [DllImport("__Internal")]
    private static extern int iCloudKV_GetInt(string key);

    [DllImport("__Internal")]
    private static extern float iCloudKV_GetFloat(string key);

    [DllImport("__Internal")]
    private static extern System.IntPtr iCloudKV_GetString(string key);

    [DllImport("__Internal")]
    private static extern void iCloudKV_Reset();

    [DllImport("__Internal")]
    private static extern bool iCloudKV_Available();
#endif



#if PLATFORM_IOS
    public string GetiCloudString(string _key)
    {
        return System.Runtime.InteropServices.Marshal.PtrToStringAnsi(iCloudKV_GetString(_key));
    }
#endif


    void Start()
    {
#if PLATFORM_IOS
        iCloudKV_Synchronize();
#endif
    }


  

#if PLATFORM_IOS
    public bool isAvailable()
    {
        return iCloudKV_Available();
    }

    public void SaveGameData()
    {
        DataManager.SettingCloudData();

        iCloudKV_SetString("uuid", DataManager.GetPW());
        iCloudKV_SetInt("MaxKey", DataManager.cloudMax);

        for (int i = 0; i < DataManager.cloudMax; i++)
        {
            iCloudKV_SetString(DataManager.st_data[i].key, DataManager.st_data[i].data);
        }
        iCloudKV_Synchronize();

        NJUtil.SendGameEvent(GameEventType.ShowAlertMessage, null, MonoSingleton<TableManager>.Instance.GetCaption("warning_0015"));
    }

    public void LoadGameData()
    {
        int maxkey = iCloudKV_GetInt("MaxKey");

        string _LoadingString = string.Empty;
        for (int i = 0; i < maxkey; i++)
        {
            string getkeystr = string.Format("CloudData{0}", (i + 1));
            string getdatastr = GetiCloudString(getkeystr);
            _LoadingString += getdatastr;
        }

        string uuid = GetiCloudString("uuid");
        DataManager.SetUserDataString(uuid, _LoadingString);
    }
#endif
}
