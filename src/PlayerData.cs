using System.Collections.Generic;

namespace UserData
{
    /// <summary>
    /// The player's data: common state, quest progress, and what quest rewards give.
    /// </summary>
    public class PlayerData
    {
        public CommonInfo commonInfo = new CommonInfo();
        public QuestInfo questInfo = new QuestInfo();
        /// <summary>
        /// The idx of every character the player owns.
        /// </summary>
        public List<int> characterList = new List<int>();
        /// <summary>
        /// Boost items owned, by their idx.
        /// </summary>
        public Dictionary<int, int> boostItems = new Dictionary<int, int>();
    }
}
