/*
 * Runs a scripted play-through: builds the scene, steps engine frames, sends the events and clicks
 * that play would produce, and prints what follows each. NJUtil.SendGameEvent delivers at once, so
 * a print right after a send already sees what the handlers did. The sections share the scene and
 * the static DataManager data, so each builds on the state left by the ones before.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: builds the scene, runs the engine's frames, gives the player's input and the events
/// that the rest of the game would send, and prints what the board and the screens show.
/// </summary>
public static class Program
{
    public static void Main()
    {
        GameScene scene = GameScene.Build();
        // Start methods, such as GameManager's ChangeState(Init) and PlayerController's making of
        // the character, are engine callbacks and are not called here, so one frame runs before
        // the first print.
        EngineLoop.Frame();
        Console.WriteLine("== The board laid out at start ==");
        PrintBoard(scene);

        Console.WriteLine();
        Console.WriteLine("== The board at play ==");
        // Row(2) must find an active main foothold of row 2; Land clears isGroundedCharacter
        // everywhere, then Jump marks that one grounded and sends OnGroundedCharacter with 2.
        scene.Land(scene.Row(2));
        PrintCharacter(scene, "lands on row 2");
        // GameEvent reads arguments by position and ReadInt casts straight to int, so the order
        // and types here (bool, int, JumpType) must match what the handler reads.
        NJUtil.SendGameEvent(GameEventType.Auto_Jump, null, true, 3, Item_Character.JumpType.AutoJump);
        PrintCharacter(scene, "auto-jumps 3 rows");
        NJUtil.SendGameEvent(GameEventType.Auto_Jump, null, false, 3, Item_Character.JumpType.AutoJump);
        PrintCharacter(scene, "auto-jump with the item off");
        NJUtil.SendGameEvent(GameEventType.Enable_JetPack);
        PrintCharacter(scene, "uses a jetpack");

        Console.WriteLine("rows 0 to 4 fall into the dead zone");
        // The list is taken before any event is sent, so footholds the handlers change during the
        // loop are not revisited; an unplaced foothold's GetNumber of -1 also passes < 5.
        foreach (Item_Foothold item in scene.Footholds().FindAll(item => item.gameObject.activeSelf && item.GetNumber < 5))
        {
            scene.IntoDeadZone(item);
        }
        // Set directly on the shared data so handlers reading commonInfo.isFever see it; it is
        // cleared after the loop so later sections run without fever.
        DataManager.GetData.commonInfo.isFever = true;
        Console.WriteLine("fever starts; rows 5 and 6 fall into the dead zone");
        foreach (Item_Foothold item in scene.Footholds().FindAll(item => item.gameObject.activeSelf && item.GetNumber < 7))
        {
            scene.IntoDeadZone(item);
        }
        DataManager.GetData.commonInfo.isFever = false;
        PrintBoard(scene);

        Console.WriteLine();
        Console.WriteLine("== The quest panel ==");
        // IsCompleteQuest compares this count with the current quest's goal: with a goal of 1, a
        // count of 1 makes the quest complete.
        DataManager.GetData.questInfo.count = 1;
        NJUtil.SendGameEvent(GameEventType.View_UI, null, PrefabName.UI_Quest);
        PrintScreen(scene.quest);
        for (int i = 0; i < 30; i++)
        {
            EngineLoop.Frame();
        }
        Console.WriteLine("highlight alpha after 30 frames: {0:0.00}", scene.quest.yellowBGSprite.color.a);
        Console.WriteLine("claim:");
        scene.quest.OnClickButton_CompleteQuest();
        Console.WriteLine("reward popup open: {0}", scene.quest.rewardWindow.activeSelf);
        // No animation plays here, so the end event that AnimationEnd passes to
        // OnCompleteAnimation is fired by hand; Build added this component.
        scene.quest.rewardWindow.GetComponent<AnimationEnd>().OnAnimationEnd();
        PrintScreen(scene.quest);
        Console.WriteLine("skip by video:");
        scene.quest.OnClickButton_Skip();
        PrintScreen(scene.quest);
        MonoSingleton<ADManager>.Instance.SetVideoReady(false);
        scene.quest.OnClickButton_Skip();
        Console.WriteLine("alert: " + scene.alertLabel.text);
        scene.quest.OnClickButton_Currency();
        Console.WriteLine("currency screen open: {0}", scene.currency.activeSelf);
        scene.quest.OnClickButton_Close();
        Console.WriteLine("quest panel open: {0}", scene.quest.gameObject.activeSelf);

        Console.WriteLine();
        Console.WriteLine("== Rate prompt, store review, remove ads ==");
        NJUtil.SendGameEvent(GameEventType.View_UI, null, PrefabName.UI_RateAPP);
        PrintScreen(scene.rateApp);
        scene.rateApp.OnClickButton_Link();
        // "AppRate" is the ToString name of PlayerPrefsKey.AppRate, the form
        // NJUtil.PlayerPrefs_Set stores keys under.
        Console.WriteLine("AppRate {0}; prompt open: {1}", PlayerPrefs.GetInt("AppRate"), scene.rateApp.gameObject.activeSelf);
        NJUtil.SendGameEvent(GameEventType.View_UI, null, PrefabName.UI_RateAPP);
        EngineLoop.PressKey(KeyCode.Escape);
        EngineLoop.Frame();
        Console.WriteLine("Escape: prompt open: {0}", scene.rateApp.gameObject.activeSelf);
        NativeReviewRequest.RequestReview();

        NJUtil.SendGameEvent(GameEventType.View_UI, null, PrefabName.UI_RemoveAds);
        NJUtil.SendGameEvent(GameEventType.ViewAlarm_Ads);
        PrintScreen(scene.removeAds);
        scene.removeAds.OnClickButton_Purchase();
        Console.WriteLine("alert: " + scene.alertLabel.text);

        Console.WriteLine();
        Console.WriteLine("== Cloud save and load ==");
        NJUtil.SendGameEvent(GameEventType.ViewAlarm_CloudSave);
        PrintScreen(scene.removeAds);
        Console.WriteLine("coins before saving: {0}", DataManager.GetData.commonInfo.GetCoin());
        scene.removeAds.OnClickButton_Purchase();
        // cloudMax is the chunk count SettingCloudData last set: a 2,450-character JSON gives
        // chunks of 1000, 1000 and 450, so 3; it stays 0 if that never ran.
        Console.WriteLine("saved {0} chunk(s); alert: {1}; back button: {2}", DataManager.cloudMax, scene.alertLabel.text, scene.removeAds.backLabel.text);
        DataManager.GetData.commonInfo.coin = 5;
        Console.WriteLine("coins changed to: {0}", DataManager.GetData.commonInfo.GetCoin());
        NJUtil.SendGameEvent(GameEventType.ViewAlarm_CloudLoad);
        PrintScreen(scene.removeAds);
        scene.removeAds.OnClickButton_Purchase();
        // Read through DataManager.GetData again, since SetUserDataString replaces the whole
        // PlayerData object.
        Console.WriteLine("coins after loading: {0}; alert: {1}", DataManager.GetData.commonInfo.GetCoin(), scene.alertLabel.text);
    }

    /// <summary>
    /// The screen's labels and sprites that are set, and the reward views shown.
    /// </summary>
    static void PrintScreen(MonoBehaviour screen)
    {
        // GetFields() with no flags yields public fields, inherited ones included; a field holding
        // null matches none of the patterns below.
        foreach (var field in screen.GetType().GetFields())
        {
            var value = field.GetValue(screen);
            if (value is Component part)
            {
                if (part is UILabel label && label.text != string.Empty)
                {
                    Console.WriteLine("  {0}: {1}", field.Name, label.text);
                }
                else if (part is UISprite sprite && sprite.spriteName != string.Empty)
                {
                    Console.WriteLine("  {0}: sprite {1}", field.Name, sprite.spriteName);
                }
                else if (part is UIProgressBar bar)
                {
                    Console.WriteLine("  {0}: {1:0.00}", field.Name, bar.value);
                }
            }
            else if (value is GameObject view && view.name.StartsWith("reward") && view.activeSelf)
            {
                // Screen<T> names each child after its field, so the "reward" prefix test picks
                // fields such as rewardWindow.
                Console.WriteLine("  {0} shown", field.Name);
            }
        }
    }

    static void PrintCharacter(GameScene scene, string what)
    {
        // The static in-range list becomes row numbers, sorted so the printed order does not
        // depend on the list's order.
        var inRange = FootholdController.InRangedItem.ConvertAll(item => item.GetComponent<Item_Foothold>().GetNumber);
        inRange.Sort();
        Console.WriteLine("character {0}: on row {1} at y={2}, score {3}; revive row {4}; in range: rows {5}", what,
            scene.Footholds().Find(item => item.mStateInfo.isGroundedCharacter).GetNumber, scene.Character().GetLandingPosition.y,
            DataManager.GetData.commonInfo.inGameScore, FootholdController.reviveFootholdItem.GetNumber, string.Join(", ", inRange));
    }

    static void PrintBoard(GameScene scene)
    {
        // Rows print by ascending number; within a row, footholds keep the board's child order.
        var rows = new SortedDictionary<int, List<string>>();
        foreach (Item_Foothold item in scene.Footholds())
        {
            if (!item.gameObject.activeSelf)
            {
                continue;
            }
            if (!rows.ContainsKey(item.GetNumber))
            {
                rows[item.GetNumber] = new List<string>();
            }
            string kind = item.mStateInfo.isSecondItem ? "second" : item.mStateInfo.isThirdItem ? "third" : "main";
            var node = item.GetItem();
            // Takes the first table node present, in TableNode's order; the cast lets ?? join the
            // node types, and row 0 has none, so ?. gives null and no coin.
            var coin = (node.firstTableInfo ?? (TableContext_Data.Node)node.secondTableInfo ?? node.thirdTableInfo)?.respawn_item_type == TableContext_Data.RespawnItemType.COIN;
            rows[item.GetNumber].Add(string.Format("{0} x={1} y={2} {3}{4}{5}", kind, item.transform.localPosition.x,
                item.transform.localPosition.y, item.GetFootholdProperty, item.IsMoveFoothold ? " moving" : "", coin ? " coin" : ""));
        }
        foreach (var row in rows)
        {
            Console.WriteLine("row {0,2}: {1}", row.Key, string.Join(" | ", row.Value));
        }
    }
}
