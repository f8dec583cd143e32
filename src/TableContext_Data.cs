/*
 * Holds the shapes that the table JSON is deserialized into: a few enums, one node class for each
 * kind of row, and one list for each kind. TableManager searches the foothold lists by group and
 * by lane, and hands out copies made with Node.Copy. Callers can therefore adjust a node for one
 * row while the table row itself stays as it was.
 */
using System.Collections.Generic;

/// <summary>
/// The game's table data, loaded by TableManager from Resources/Table/TableContext_Data.json. Every
/// list starts empty, not null, until table data fills it.
/// </summary>
[System.Serializable]
public class TableContext_Data
{
    /// <summary>
    /// The three lanes of a row; TableManager's PickNode skips nodes whose lane is already in use,
    /// so second and third nodes avoid lanes that are already taken.
    /// </summary>
    public enum SpawnPosition { LEFT, CENTER, RIGHT }
    public enum RespawnItemType { NONE, COIN, JETPACK }
    public enum MoveDirection { NONE, LEFT, RIGHT }
    /// <summary>
    /// Plate kinds carried in fh_property; a text value in the JSON must match one of these names.
    /// </summary>
    public enum Property
    {
        plate_normal,
        plate_trampoline,
        plate_spring,
        plate_wood2,
        plate_wood3,
        plate_wood4,
        plate_wood5,
        plate_wood6,
        plate_brokenwood,
    }

    /// <summary>
    /// What the three kinds of foothold node share. A still foothold has move_dir NONE.
    /// </summary>
    public class Node
    {
        public int group;
        public SpawnPosition spawn_pos;
        public MoveDirection move_dir;
        public RespawnItemType respawn_item_type;
        public Property fh_property;

        /// <summary>
        /// MemberwiseClone gives a shallow copy of the node's own runtime type, so the cast fails
        /// only when T is not that type. Every field is an int or an enum, so the copy shares
        /// nothing with the table row.
        /// </summary>
        public T Copy<T>() where T : Node
        {
            return (T)MemberwiseClone();
        }
    }

    public class FootHold_Node : Node
    {
        public int dist_min;
        public int dist_max;
    }

    public class SecondFootHold_Node : Node
    {
    }

    public class ThirdFootHold_Node : Node
    {
    }

    /// <summary>
    /// A section of rows, from start_number to end_number, laid out from one foothold group.
    /// </summary>
    public class SetFootHold_Node
    {
        /// <summary>
        /// Both ends are inclusive: GetSetFootholdNodes matches start_number &lt;= row &lt;=
        /// end_number and takes the first listed section that fits, so with sections 0–9 and 9–19,
        /// row 9 goes to the first.
        /// </summary>
        public int start_number;
        public int end_number;
        public int foothold_gidx;
        public float next_fh2_percent;
        public float next_fh3_percent;
    }

    public class Quest_Node
    {
        public enum RewardType { COIN, CHARACTER, ITEM }

        public int idx;
        public UserActionType quest_type;
        public int goal;
        public string quest_caption;
        public RewardType reward_type;
        public int reward_value;
    }

    public class Boost_Node
    {
        public int idx;
        public string boost_resource;
    }

    public class InApp_Node
    {
        public int idx;
        public string ios_code;
        public string android_code;
        public float price;
    }

    public class Character_Node
    {
        public int idx;
        public string sprite_name;
    }

    public class Constraints_Node
    {
        public string key;
        public string value;
    }

    public class Caption_Node
    {
        public string key;
        public string text;
    }

    /// <summary>
    /// When the JSON lacks a list's key, Newtonsoft keeps this initialiser, so TableManager's Find
    /// calls see an empty list and return null instead of throwing.
    /// </summary>
    public List<FootHold_Node> foothold_list = new List<FootHold_Node>();
    public List<SecondFootHold_Node> second_foothold_list = new List<SecondFootHold_Node>();
    public List<ThirdFootHold_Node> third_foothold_list = new List<ThirdFootHold_Node>();
    public List<SetFootHold_Node> set_foothold_list = new List<SetFootHold_Node>();
    public List<Quest_Node> quest_list = new List<Quest_Node>();
    public List<Boost_Node> boost_list = new List<Boost_Node>();
    public List<InApp_Node> inapp_list = new List<InApp_Node>();
    public List<Character_Node> character_list = new List<Character_Node>();
    public List<Constraints_Node> constraints_list = new List<Constraints_Node>();
    public List<Caption_Node> caption_list = new List<Caption_Node>();
}
