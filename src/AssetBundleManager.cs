using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out the prefabs that the scene gives it, by name.
/// </summary>
public class AssetBundleManager : MonoSingleton<AssetBundleManager>
{
    public List<GameObject> prefabs = new List<GameObject>();

    public GameObject Load_Prefab(PrefabName name)
    {
        return prefabs.Find(item => item.name == name.ToString());
    }
}
