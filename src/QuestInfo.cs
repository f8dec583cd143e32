using System.Collections.Generic;

namespace UserData
{
    /// <summary>
    /// The player's place in the quest list and the count toward the current quest's goal.
    /// </summary>
    public class QuestInfo
    {
        public class QuestProgressInfo
        {
            TableContext_Data.Quest_Node node;
            int count;

            public QuestProgressInfo(TableContext_Data.Quest_Node node, int count)
            {
                this.node = node;
                this.count = count;
            }

            /// <summary>
            /// After the last quest there is none to complete.
            /// </summary>
            public bool IsCompleteQuest
            {
                get { return node != null && count >= node.goal; }
            }

            public TableContext_Data.Quest_Node GetQuestTableData()
            {
                return node;
            }

            public int GetCurrentCount
            {
                get { return count; }
            }

            public int GetGoal
            {
                get { return node.goal; }
            }
        }

        /// <summary>
        /// Position of the current quest in the quest list.
        /// </summary>
        public int questIndex = 0;
        public int count = 0;

        public bool IsAllClearQuest()
        {
            return questIndex >= TableManager.Instance.GetData().quest_list.Count;
        }

        public QuestProgressInfo CurrentQuest()
        {
            return new QuestProgressInfo(IsAllClearQuest() ? null : TableManager.Instance.GetData().quest_list[questIndex], count);
        }

        /// <summary>
        /// Gives the current quest's reward and moves on to the next quest.
        /// </summary>
        public void CompleteQuest(List<TableContext_Data.Quest_Node> list)
        {
            var node = list[questIndex];
            var data = DataManager.GetData;
            switch (node.reward_type)
            {
                case TableContext_Data.Quest_Node.RewardType.COIN:
                    data.commonInfo.coin += node.reward_value;
                    NJUtil.SendGameEvent(GameEventType.Update_Coin, null, data.commonInfo.GetCoin());
                    break;

                case TableContext_Data.Quest_Node.RewardType.CHARACTER:
                    if (!data.characterList.Contains(node.reward_value))
                    {
                        data.characterList.Add(node.reward_value);
                    }
                    break;

                case TableContext_Data.Quest_Node.RewardType.ITEM:
                    data.boostItems.TryGetValue(node.reward_value, out int owned);
                    data.boostItems[node.reward_value] = owned + 1;
                    break;
            }
            NextQuest();
            NJUtil.SendGameEvent(GameEventType.Quest_RewarComplete);
        }

        /// <summary>
        /// Moves on to the next quest without a reward.
        /// </summary>
        public void SkipQuest(List<TableContext_Data.Quest_Node> list)
        {
            NextQuest();
            NJUtil.SendGameEvent(GameEventType.Quest_SkipComplete);
        }

        void NextQuest()
        {
            questIndex++;
            count = 0;
        }
    }
}
