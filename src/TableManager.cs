using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Loads the tables from Resources/Table and answers lookups into them. The foothold nodes it returns
/// are copies, so a caller may change them without changing the table.
/// </summary>
public class TableManager : MonoSingleton<TableManager>
{
    TableContext_Data data;
    TableContext_Sound soundData;

    void Awake()
    {
        data = JsonConvert.DeserializeObject<TableContext_Data>(Resources.Load<TextAsset>("Table/TableContext_Data").text);
        soundData = JsonConvert.DeserializeObject<TableContext_Sound>(Resources.Load<TextAsset>("Table/TableContext_Sound").text);
    }

    public TableContext_Data GetData()
    {
        return data;
    }

    public TableContext_Sound GetSoundData()
    {
        return soundData;
    }

    /// <summary>
    /// The caption's text, or the key itself where the table has none.
    /// </summary>
    public string GetCaption(string key)
    {
        var node = data.caption_list.Find(item => item.key == key);
        return node != null ? node.text : key;
    }

    public void GetConstraints(string key, ref int value, int fallback)
    {
        var node = data.constraints_list.Find(item => item.key == key);
        value = node != null ? int.Parse(node.value) : fallback;
    }

    public void GetConstraints(string key, ref string value, string fallback)
    {
        var node = data.constraints_list.Find(item => item.key == key);
        value = node != null ? node.value : fallback;
    }

    /// <summary>
    /// The section whose row range holds this row number.
    /// </summary>
    public TableContext_Data.SetFootHold_Node GetSetFootholdNodes(int number)
    {
        return data.set_foothold_list.Find(item => item.start_number <= number && number <= item.end_number);
    }

    /// <summary>
    /// The group's inner-th first node, wrapping around the group; next is set to the index after it.
    /// </summary>
    public TableContext_Data.FootHold_Node GetFirstFootholdNode(int gidx, int inner, ref int next)
    {
        var group = data.foothold_list.FindAll(item => item.group == gidx);
        next = inner + 1;
        return group[inner % group.Count].Copy<TableContext_Data.FootHold_Node>();
    }

    /// <summary>
    /// A second node of the group at another position than the first foothold's; null where there is none.
    /// </summary>
    public TableContext_Data.SecondFootHold_Node GetSecondFootholdNode(int gidx, TableContext_Data.SpawnPosition firstPosition)
    {
        return PickNode(data.second_foothold_list, gidx, new List<TableContext_Data.SpawnPosition> { firstPosition });
    }

    /// <summary>
    /// A third node of the group at a position that the row does not use yet; null where there is none.
    /// </summary>
    public TableContext_Data.ThirdFootHold_Node GetThirdFootholdNode(int gidx, List<TableContext_Data.SpawnPosition> usedPositions)
    {
        return PickNode(data.third_foothold_list, gidx, usedPositions);
    }

    T PickNode<T>(List<T> list, int gidx, List<TableContext_Data.SpawnPosition> usedPositions) where T : TableContext_Data.Node
    {
        var candidates = list.FindAll(item => item.group == gidx && !usedPositions.Contains(item.spawn_pos));
        if (candidates.Count == 0)
        {
            return null;
        }
        return candidates[Random.Range(0, candidates.Count)].Copy<T>();
    }

    public TableContext_Data.Character_Node GetCharacterList(int idx)
    {
        return data.character_list.Find(item => item.idx == idx);
    }
}
