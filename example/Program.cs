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
        EngineLoop.Frame();
        Console.WriteLine("== The board laid out at start ==");
        PrintBoard(scene);
    }

    static void PrintBoard(GameScene scene)
    {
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
            rows[item.GetNumber].Add(string.Format("{0} x={1} y={2} {3}{4}", kind, item.transform.localPosition.x,
                item.transform.localPosition.y, item.GetFootholdProperty, item.IsMoveFoothold ? " moving" : ""));
        }
        foreach (var row in rows)
        {
            Console.WriteLine("row {0,2}: {1}", row.Key, string.Join(" | ", row.Value));
        }
    }
}
