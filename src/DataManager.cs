using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UserData;

/// <summary>
/// Holds the player's data, and cuts it into chunks for the cloud and restores it from them.
/// </summary>
public static class DataManager
{
    public class CloudData
    {
        public string key;
        public string data;
    }

    /// <summary>
    /// Characters of serialized player data in each cloud chunk.
    /// </summary>
    public const int CLOUD_DATA_SIZE = 1000;
    const string PW_KEY = "uuid";

    public static PlayerData GetData = new PlayerData();

    public static List<CloudData> st_data = new List<CloudData>();
    public static int cloudMax = 0;

    /// <summary>
    /// Serializes the player data into st_data, keyed CloudData1 to CloudData{cloudMax}.
    /// </summary>
    public static void SettingCloudData()
    {
        string json = JsonConvert.SerializeObject(GetData);
        st_data.Clear();
        for (int i = 0; i < json.Length; i += CLOUD_DATA_SIZE)
        {
            CloudData chunk = new CloudData();
            chunk.key = string.Format("CloudData{0}", st_data.Count + 1);
            chunk.data = json.Substring(i, System.Math.Min(CLOUD_DATA_SIZE, json.Length - i));
            st_data.Add(chunk);
        }
        cloudMax = st_data.Count;
    }

    /// <summary>
    /// The player's id, made once and kept in PlayerPrefs.
    /// </summary>
    public static string GetPW()
    {
        if (!PlayerPrefs.HasKey(PW_KEY))
        {
            PlayerPrefs.SetString(PW_KEY, System.Guid.NewGuid().ToString());
            PlayerPrefs.Save();
        }
        return PlayerPrefs.GetString(PW_KEY);
    }

    /// <summary>
    /// Takes the saved id and restores the player data from its serialized form.
    /// </summary>
    public static void SetUserDataString(string uuid, string data)
    {
        PlayerPrefs.SetString(PW_KEY, uuid);
        PlayerPrefs.Save();
        GetData = JsonConvert.DeserializeObject<PlayerData>(data);
    }
}
