using UnityEngine;

/// <summary>
/// Makes the character from the Item_Character prefab when the game starts.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static GameObject charInstanceObj = null;

    public GameObject createItemParent;

    void Start()
    {
        charInstanceObj = NGUITools.AddChild(createItemParent, MonoSingleton<AssetBundleManager>.Instance.Load_Prefab(PrefabName.Item_Character));
        charInstanceObj.SetActive(true);
    }
}
