using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// What the Unity scene and prefabs would hold, built in code: the game's managers, the board with
/// its prefabs, and the UI root with the screens, closed, and the alert label.
/// </summary>
public class GameScene
{
    public FootholdController footholdController;
    public GameObject board;
    public GameObject uiRoot;
    public UILabel alertLabel;
    public UI_Quest quest;
    public UI_RateAPP rateApp;
    public UI_RemoveAds removeAds;
    public GameObject currency;

    public static GameScene Build()
    {
        var scene = new GameScene();
        new GameObject("GameManager").AddComponent<GameManager>();
        new GameObject("TableManager").AddComponent<TableManager>();
        new GameObject("SoundManager").AddComponent<SoundManager>();

        var assets = new GameObject("AssetBundleManager").AddComponent<AssetBundleManager>();
        assets.prefabs.Add(Prefab<Item_Foothold>(PrefabName.Item_Foothold));
        assets.prefabs.Add(Prefab<Item_Character>(PrefabName.Item_Character));

        scene.board = new GameObject("Board");
        var firstItemPosition = new GameObject("FirstItemPosition");
        firstItemPosition.transform.parent = scene.board.transform;
        scene.footholdController = new GameObject("FootholdController").AddComponent<FootholdController>();
        scene.footholdController.createItemParent = scene.board;
        scene.footholdController.firstItemPosition = firstItemPosition.transform;
        new GameObject("PlayerController").AddComponent<PlayerController>().createItemParent = scene.board;

        scene.uiRoot = new GameObject("UI Root");
        var uiManager = new GameObject("UIManager").AddComponent<UIManager>();
        uiManager.uiRoot = scene.uiRoot;
        scene.alertLabel = Child<UILabel>(scene.uiRoot, "Alert");
        scene.alertLabel.gameObject.SetActive(false);
        uiManager.alertLabel = scene.alertLabel;

        scene.quest = Screen<UI_Quest>(scene.uiRoot);
        scene.quest.rewardWindow.AddComponent<AnimationEnd>();
        scene.rateApp = Screen<UI_RateAPP>(scene.uiRoot);
        scene.removeAds = Screen<UI_RemoveAds>(scene.uiRoot);
        scene.currency = Child<Transform>(scene.uiRoot, PrefabName.UI_Currency.ToString()).gameObject;
        scene.currency.SetActive(false);
        return scene;
    }

    /// <summary>
    /// A prefab is an inactive template carrying its component.
    /// </summary>
    static GameObject Prefab<T>(PrefabName name) where T : Component
    {
        var prefab = new GameObject(name.ToString());
        prefab.SetActive(false);
        prefab.AddComponent<T>();
        return prefab;
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child.GetComponent<T>() ?? child.AddComponent<T>();
    }

    /// <summary>
    /// A closed screen under the UI root, each of its public label, sprite, bar and object fields
    /// wired to a child of that name, as the inspector would.
    /// </summary>
    static T Screen<T>(GameObject uiRoot) where T : MonoBehaviour
    {
        var screenObject = new GameObject(typeof(T).Name);
        screenObject.SetActive(false);
        screenObject.transform.parent = uiRoot.transform;
        var screen = screenObject.AddComponent<T>();
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            var child = new GameObject(field.Name);
            child.transform.parent = screenObject.transform;
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(screen, child);
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                field.SetValue(screen, child.AddComponent(field.FieldType));
            }
        }
        return screen;
    }

    /// <summary>
    /// Every placed foothold, main ones first, lowest row first.
    /// </summary>
    public List<Item_Foothold> Footholds()
    {
        var list = new List<Item_Foothold>();
        for (int i = 0; i < board.transform.childCount; i++)
        {
            var item = board.transform.GetChild(i).GetComponent<Item_Foothold>();
            if (item != null)
            {
                list.Add(item);
            }
        }
        return list;
    }

    /// <summary>
    /// The main foothold of that row.
    /// </summary>
    public Item_Foothold Row(int number)
    {
        return Footholds().Find(item => item.gameObject.activeSelf && item.GetNumber == number && !item.mStateInfo.isSecondItem && !item.mStateInfo.isThirdItem);
    }

    public Item_Character Character()
    {
        return PlayerController.charInstanceObj.GetComponent<Item_Character>();
    }

    /// <summary>
    /// The player's jump lands the character on target, as the engine's physics would report it.
    /// </summary>
    public void Land(Item_Foothold target)
    {
        foreach (var item in Footholds())
        {
            item.PlayerJumped();
        }
        Character().Jump(Item_Character.JumpType.AutoJump, TouchPosition.Center, target.GetLandingPosition.x, target.GetLandingPosition, target);
    }

    /// <summary>
    /// The foothold falls below the screen into the dead zone.
    /// </summary>
    public void IntoDeadZone(Item_Foothold item)
    {
        NJUtil.SendGameEvent(GameEventType.IntoDeadZone_Foothold, null, item.mStateInfo.isSecondItem, item.mStateInfo.isThirdItem, item.mStateInfo.itemUniqueIndex);
    }
}
