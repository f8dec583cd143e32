/*
 * Tests the UI_Quest panel against the player's quest state. Open writes the quest index and
 * progress count into the player before showing the panel, so the panel reads them when it opens.
 * Frames advances the engine in 0.1 second steps so that timed effects, such as the highlight
 * pulse, can run. The tests cover the first display and coin updates, progress clamped at a
 * completed goal, claiming each reward through its popup, claiming too early, skipping by video
 * with and without a ready video, and the currency and close buttons.
 */
using UnityEngine;
using Xunit;

public class QuestPanelTest : SceneTest
{
    UI_Quest Open(int questIndex, int count)
    {
        DataManager.GetData.questInfo.questIndex = questIndex;
        DataManager.GetData.questInfo.count = count;
        NJUtil.SendGameEvent(GameEventType.View_UI, null, PrefabName.UI_Quest);
        return scene.quest;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.Frame(0.1f);
        }
    }

    [Fact]
    public void OpeningShowsTheQuestItsProgressAndTheCoins()
    {
        DataManager.GetData.commonInfo.coin = 1500;
        var quest = Open(0, 0);
        Frames(3);

        Assert.Equal(Caption("lobby_0003"), quest.titleLabel.text);
        // "n0" formats a whole number with culture group separators, so the label must match that
        // formatting rather than raw digits.
        Assert.Equal(1500.ToString("n0"), quest.coinLabel.text);
        Assert.Equal("Reach stage 1", quest.descLabel.text);
        Assert.Equal("0 / 1", quest.progressLabel.text);
        Assert.Equal(0f, quest.progressBar.value);
        Assert.Equal(Caption("btn_0010"), quest.skipLabel.text);
        Assert.Equal(0f, quest.yellowBGSprite.color.a);

        NJUtil.SendGameEvent(GameEventType.Update_Coin, null, 20);
        // A coin update event replaces the label with the sent value; 20 is below a thousand so it
        // needs no separator.
        Assert.Equal("20", quest.coinLabel.text);
    }

    [Fact]
    public void ACompleteCountedQuestIsClampedToItsGoalAndItsHighlightPulses()
    {
        // Quest 1 has a goal of 10, so a count of 12 is shown as 10 / 10 with a full bar and an
        // opaque highlight.
        var quest = Open(1, 12);

        Assert.Equal("10 / 10", quest.progressLabel.text);
        Assert.Equal(1f, quest.progressBar.value);
        Assert.Equal(1f, quest.yellowBGSprite.color.a);
        var alphas = new System.Collections.Generic.List<float>();
        for (int i = 0; i < 25; i++)
        {
            Frames(1);
            alphas.Add(quest.yellowBGSprite.color.a);
        }
        // If alpha never reaches 0, IndexOf returns -1 and the next check fails.
        int clear = alphas.IndexOf(0f);
        // Zero must come after the sixth sample and the halfway sample must lie strictly between 0
        // and 1, so the highlight fades over time rather than jumping.
        Assert.True(clear > 5 && alphas[clear / 2] > 0f && alphas[clear / 2] < 1f);
        // A 1 after the first zero shows that the pulse comes back instead of fading once.
        Assert.Contains(1f, alphas.GetRange(clear, 25 - clear));
    }

    [Theory]
    [InlineData(0, "rewardCoin")]
    [InlineData(1, "rewardChar")]
    [InlineData(2, "rewardItem")]
    public void ClaimingShowsThePopupThenGivesThatRewardAndMovesOn(int questIndex, string rewardView)
    {
        // A count of 30 is taken to meet the goal of each of the three quests.
        var quest = Open(questIndex, 30);
        // Only the view for this quest's reward type is active, in both its plain and _W forms.
        foreach (var view in new[] { "rewardCoin", "rewardChar", "rewardItem" })
        {
            Assert.Equal(view == rewardView, quest.transform.Find(view).gameObject.activeSelf);
            Assert.Equal(view == rewardView, quest.transform.Find(view + "_W").gameObject.activeSelf);
        }

        quest.OnClickButton_CompleteQuest();
        Assert.Equal("Sound/sfx_quest_reward", AudioSource.lastPlayed.name);
        Assert.True(quest.rewardWindow.activeSelf);
        // Calling OnAnimationEnd simulates the popup animation finishing, which is when the reward
        // is given and the popup closes.
        quest.rewardWindow.GetComponent<AnimationEnd>().OnAnimationEnd();

        var data = DataManager.GetData;
        Assert.False(quest.rewardWindow.activeSelf);
        Assert.Equal(questIndex + 1, data.questInfo.questIndex);
        Assert.Contains(GameEventType.Quest_RewarComplete, events.received);
        switch (questIndex)
        {
            case 0:
                Assert.Equal("100", quest.rewardCoinValueLabel.text);
                Assert.Equal(100, data.commonInfo.coin);
                Assert.Equal("100", quest.coinLabel.text);
                Assert.Equal("Jump 10 times", quest.descLabel.text);
                break;
            case 1:
                Assert.Equal("char_02_Idle_1", quest.faceSprite.spriteName);
                Assert.Equal("char_02_Foot_Idle", quest.foot2Sprite.spriteName);
                Assert.Equal(new[] { 2 }, data.characterList);
                break;
            case 2:
                Assert.Equal("boost_jetpack", quest.item2Sprite.spriteName);
                Assert.Equal(1, data.boostItems[1]);
                // After quest 2 is claimed, the all-clear view replaces the quest content.
                Assert.True(quest.allClearObj.activeSelf);
                Assert.False(quest.contentObj.activeSelf);
                Assert.Equal(Caption("questname_0011"), quest.allClearLabel.text);
                break;
        }
    }

    [Fact]
    public void ClaimingAnIncompleteQuestDoesNothing()
    {
        // A count of 9 is one short of quest 1's goal of 10.
        var quest = Open(1, 9);

        quest.OnClickButton_CompleteQuest();

        Assert.False(quest.rewardWindow.activeSelf);
        Assert.Equal(1, DataManager.GetData.questInfo.questIndex);
    }

    [Fact]
    public void AWatchedVideoSkipsToTheNextQuestWithoutReward()
    {
        var quest = Open(0, 0);

        // A fresh scene has a video ready, so skipping moves on without giving coins.
        quest.OnClickButton_Skip();

        Assert.Equal(1, DataManager.GetData.questInfo.questIndex);
        Assert.Equal(0, DataManager.GetData.commonInfo.coin);
        Assert.Equal("Jump 10 times", quest.descLabel.text);
        Assert.Contains(GameEventType.ViewAD_Quest, events.received);
    }

    [Fact]
    public void WithNoVideoReadyTheQuestStaysAndAWarningShows()
    {
        var quest = Open(0, 0);
        // Turning readiness off makes skip fail with a warning and leaves the quest index at 0.
        ADManager.Instance.SetVideoReady(false);

        quest.OnClickButton_Skip();

        Assert.Equal(0, DataManager.GetData.questInfo.questIndex);
        Assert.True(scene.alertLabel.gameObject.activeSelf);
        Assert.Equal(Caption("warning_0007"), scene.alertLabel.text);
    }

    [Fact]
    public void CurrencyOpensItsScreenAndCloseClosesThePanel()
    {
        var quest = Open(0, 0);

        quest.OnClickButton_Currency();
        quest.OnClickButton_Close();

        // The currency screen stays open after the quest panel closes.
        Assert.True(scene.currency.activeSelf);
        Assert.False(quest.gameObject.activeSelf);
    }
}
