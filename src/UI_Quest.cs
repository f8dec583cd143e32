/*
 * Shows the player's current quest, or an all-clear message when the quest data reports none left,
 * and lets the player claim the reward or skip the quest by watching an ad. SetUI rebuilds the
 * labels, the progress bar and the reward visuals from DataManager's quest state. It runs on
 * enable and again when a reward-complete or skip-complete event arrives, so the panel follows the
 * data instead of patching single fields. Coin changes arrive as events that carry the new total.
 * Each SetUI ends by restarting CheckComplete, which pulses a highlight while the current quest is
 * complete.
 */
using UnityEngine;
using UserData;

public class UI_Quest : UIMaster
{
    // text
    public UILabel titleLabel;
    public UILabel coinLabel;
    public UILabel progressLabel;
    public UILabel descLabel;
    public UILabel skipLabel;
    public UILabel allClearLabel;
    public UILabel rewardCoinValueLabel;

	// image
    public UISprite bgSprite;
    public UISprite yellowBGSprite;
    public UISprite faceSprite;
    public UISprite footSprite;
    public UISprite face2Sprite;
    public UISprite foot2Sprite;
    public UISprite itemSprite;
    public UISprite item2Sprite;

	// object
    public GameObject contentObj;
    public GameObject allClearObj;
    public GameObject rewardCoin;
    public GameObject rewardChar;
    public GameObject rewardItem;
    public GameObject rewardCoin_W;
    public GameObject rewardChar_W;
    public GameObject rewardItem_W;
    public GameObject rewardWindow;

    // etc
    public UIProgressBar progressBar;

    public override void Awake()
    {
        base.Awake();
        NJUtil.Resize3vs4(transform);
    }

    void OnEnable()
    {
        RegisterGameEvent(GameEventType.Update_Coin);
        RegisterGameEvent(GameEventType.Quest_SkipComplete);
        RegisterGameEvent(GameEventType.Quest_RewarComplete);
        
        // The panel is rebuilt on each enable, so data that changed while it was hidden shows when
        // it reopens.
        SetUI();
    }

    void OnDisable()
    {
        // Stops the highlight pulse, which loops without end while the quest is complete.
        StopAllCoroutines();
        UnregisterGameEvent();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void HandleGameEvent(GameEvent ge)
    {
        switch (ge.event_type)
        {
            case GameEventType.Update_Coin:
                {
                    // The event carries the new coin total as an int, shown with group separators,
                    // e.g. 12500 as 12,500 under an English culture.
                    int value = ge.ReadInt();
                    NJUtil.SetText(ref coinLabel, value.ToString("n0"));
                }
                break;

            case GameEventType.Quest_RewarComplete:
            // Either outcome changes the current quest, so the whole panel is rebuilt, and that
            // also restarts the highlight pulse.
            case GameEventType.Quest_SkipComplete:
                {
                    SetUI();
                }
                break;
        }
    }

    void SetUI()
    {
        // Stopping first keeps a single pulse coroutine alive, since each SetUI ends by starting a
        // new one.
        StopAllCoroutines();
        titleLabel.text = TableManager.Instance.GetCaption("lobby_0003");
        NJUtil.SetText(ref coinLabel, DataManager.GetData.commonInfo.GetCoin().ToString("n0"));

        // The content and all-clear containers are shown one at a time, and the reward window is
        // hidden on each rebuild so it opens only through the complete button.
        bool isAllClear = DataManager.GetData.questInfo.IsAllClearQuest();
        contentObj.SetActive(!isAllClear);
        allClearObj.SetActive(isAllClear);
        rewardWindow.SetActive(false);

        if(!isAllClear)
        {
            QuestInfo.QuestProgressInfo questProgressInfo = DataManager.GetData.questInfo.CurrentQuest();
            TableContext_Data.Quest_Node questTableInfo = questProgressInfo.GetQuestTableData();

            if(questTableInfo.quest_type == UserActionType.STAGE)
            {
                // Stage quests are either done or not: the label reads 0 / 1 or 1 / 1 and the bar
                // is empty or full.
                int count = questProgressInfo.IsCompleteQuest ? 1 : 0;
                progressBar.value = count;
                progressLabel.text = string.Format("{0} / {1}",count,1);
            }
            else
            {
                // The count is clamped to the goal so overshoot can't pass full: with 7 done of a
                // goal of 5 the bar is 1 and the label reads 5 / 5, and with 3 of 10 the bar is
                // 0.3 and the label reads 3 / 10.
                int count = questProgressInfo.GetCurrentCount > questProgressInfo.GetGoal ? questProgressInfo.GetGoal : questProgressInfo.GetCurrentCount;
                // Multiplying the goal by 1f forces float division; integer division would give 0
                // until the goal is reached.
                progressBar.value = count / (questProgressInfo.GetGoal * 1f);
                progressLabel.text = string.Format("{0} / {1}", count.ToString("n0"), questProgressInfo.GetGoal.ToString("n0"));
            }

            // The caption is a format string, and its {0} receives the quest goal.
            descLabel.text = string.Format(TableManager.Instance.GetCaption(questTableInfo.quest_caption), questProgressInfo.GetGoal);
            skipLabel.text = TableManager.Instance.GetCaption("btn_0010");


            // Each reward kind has two objects toggled together; one pair is active for COIN,
            // CHARACTER or ITEM, and no pair for any other reward_type.
            rewardCoin.SetActive(questTableInfo.reward_type == TableContext_Data.Quest_Node.RewardType.COIN);
            rewardCoin_W.SetActive(questTableInfo.reward_type == TableContext_Data.Quest_Node.RewardType.COIN);
            rewardChar.SetActive(questTableInfo.reward_type == TableContext_Data.Quest_Node.RewardType.CHARACTER);
            rewardChar_W.SetActive(questTableInfo.reward_type == TableContext_Data.Quest_Node.RewardType.CHARACTER);
            rewardItem.SetActive(questTableInfo.reward_type == TableContext_Data.Quest_Node.RewardType.ITEM);
            rewardItem_W.SetActive(questTableInfo.reward_type == TableContext_Data.Quest_Node.RewardType.ITEM);

            switch(questTableInfo.reward_type)
            {
                case TableContext_Data.Quest_Node.RewardType.COIN:
                    {
                        rewardCoinValueLabel.text = questTableInfo.reward_value.ToString("n0");
                    }
                    break;

                case TableContext_Data.Quest_Node.RewardType.CHARACTER:
                    {
                        // The character row is looked up by reward_value, and both face and foot
                        // sprite pairs get that character's idle frames.
                        var charData = TableManager.Instance.GetCharacterList(questTableInfo.reward_value);

                        NJUtil.ChangeSprite(faceSprite, charData, CharacterSpriteName.Idle_1);
                        NJUtil.ChangeSprite(footSprite, charData, CharacterSpriteName.Foot_Idle);
                        NJUtil.ChangeSprite(face2Sprite, charData, CharacterSpriteName.Idle_1);
                        NJUtil.ChangeSprite(foot2Sprite, charData, CharacterSpriteName.Foot_Idle);
                    }
                    break;

                case TableContext_Data.Quest_Node.RewardType.ITEM:
                    {
                        // ITEM rewards use the boost row whose idx equals reward_value and show
                        // its boost_resource sprite in both item sprites.
                        var itemData = TableManager.Instance.GetData().boost_list.Find(item => { return item.idx == questTableInfo.reward_value; });
                        itemSprite.spriteName = itemData.boost_resource;
                        item2Sprite.spriteName = itemData.boost_resource;
                    }
                    break;
            }
        }
        else
        {
            allClearLabel.text = TableManager.Instance.GetCaption("questname_0011");
        }

        StartCoroutine(CheckComplete());
    }

    /// <summary>
    /// While the current quest is complete, fades yellowBGSprite's alpha between 1 and 0, one
    /// second each way, and never ends on its own; only SetUI or OnDisable stop it. When the quest
    /// is not complete the loop is skipped and the sprite is left fully transparent.
    /// </summary>
    System.Collections.IEnumerator CheckComplete()
    {
        if (DataManager.GetData.questInfo.CurrentQuest().IsCompleteQuest)
        {
            var StartColor = new Color(1, 1, 1, 1);
            var EndColor = new Color(1, 1, 1, 0);
            var maxTime = 1f;
            var stackValue = 0f;
            var isUp = true;

            while(true)
            {
                // stackValue bounces within 0..maxTime: at either edge it is clamped and the
                // direction flips, so a frame that reaches 1.02 is drawn at 1.
                if (stackValue >= maxTime)
                {
                    stackValue = maxTime;
                    isUp = false;
                }
                else if (stackValue <= 0)
                {
                    stackValue = 0;
                    isUp = true;
                }

                // The Lerp factor is the fade amount: 0 draws opaque white, and 1 draws fully
                // transparent.
                yellowBGSprite.color = Color.Lerp(StartColor, EndColor, stackValue / maxTime);

                if (isUp)
                {
                    stackValue += Time.deltaTime;
                }
                else
                {
                    stackValue -= Time.deltaTime;
                }

                yield return null;
            }   
        }
        yellowBGSprite.color = new Color(1, 1, 1, 0);
    }

    public void OnClickButton_CompleteQuest()
    {
        // A press on an incomplete quest does nothing.
        if (DataManager.GetData.questInfo.CurrentQuest().IsCompleteQuest)
        {
            NJUtil.SendGameEvent(GameEventType.PlaySound, null, "SFX_6");

            AnimationEnd animationEnd = rewardWindow.GetComponent<AnimationEnd>();
            // Assigned with =, which replaces any earlier handler, and set before the window is
            // activated, so it is in place when the window's animation ends; the quest is
            // completed only then, after the reward window has played.
            animationEnd.OnCompleteAnimation = () =>
            {
                DataManager.GetData.questInfo.CompleteQuest(TableManager.Instance.GetData().quest_list);
                rewardWindow.SetActive(false);
            };
            rewardWindow.SetActive(true);
        }
    }

    public void OnClickButton_Skip()
    {
        // The quest is skipped only when the ad reports success; a failed view shows an alert and
        // leaves the quest as it was.
        MonoSingleton<ADManager>.Instance.ViewVideo((bool isSuccess) =>
        {
            if (isSuccess)
            {
                DataManager.GetData.questInfo.SkipQuest(TableManager.Instance.GetData().quest_list);
                NJUtil.SendGameEvent(GameEventType.ViewAD_Quest);
            }
            else
            {
                NJUtil.SendGameEvent(GameEventType.ShowAlertMessage, null, TableManager.Instance.GetCaption("warning_0007"));
            }
        });
    }

    public void OnClickButton_Currency()
    {
        NJUtil.SendGameEvent(GameEventType.View_UI, null, PrefabName.UI_Currency);
    }

    public void OnClickButton_Close()
    {
        NJUtil.SendGameEvent(GameEventType.Close_UI, null, PrefabName.UI_Quest);
    }
}
