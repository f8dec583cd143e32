/*
 * Tests the cloud save and load modes of the UI_RemoveAds dialog. Open shows the dialog and then
 * sends the mode event, which sets its labels. The first test changes the player, saves, wipes the
 * player and prefs, then loads and checks that every change and the stored PW come back. The
 * second test turns the platform to Android with cloudMax 0 and checks that both modes end with a
 * warning and no cloud work.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CloudTest : SceneTest
{
    UI_RemoveAds Open(GameEventType mode)
    {
        NJUtil.SendGameEvent(GameEventType.View_UI, null, PrefabName.UI_RemoveAds);
        NJUtil.SendGameEvent(mode);
        return scene.removeAds;
    }

    [Fact]
    public void SavingThenLoadingRestoresTheChangedPlayerFromSeveralChunks()
    {
        var data = DataManager.GetData;
        data.commonInfo.coin = 777;
        data.questInfo.questIndex = 2;
        // 400 characters make the saved data large enough to be split, which the cloudMax > 1
        // check confirms.
        data.characterList.AddRange(Enumerable.Range(1, 400));
        string uuid = DataManager.GetPW();
        var dialog = Open(GameEventType.ViewAlarm_CloudSave);
        Assert.Equal(Caption("warning_0014"), dialog.titleLabel.text);
        Assert.Equal(Caption("warning_0019"), dialog.contentLabel.text);
        Assert.Equal(Caption("btn_0020"), dialog.priceLabel.text);
        Assert.Equal(Caption("btn_0002"), dialog.backLabel.text);

        dialog.OnClickButton_Purchase();

        Assert.True(DataManager.cloudMax > 1);
        Assert.Equal(Caption("warning_0015"), scene.alertLabel.text);
        Assert.Equal(Caption("btn_0023"), dialog.backLabel.text);
        Assert.Contains(GameEventType.Cloud_DONE, events.received);

        data.commonInfo.coin = 5;
        data.questInfo.questIndex = 0;
        data.characterList.Clear();
        // Prefs are wiped along with the in-memory changes, so the values checked after loading
        // must arrive through the load.
        PlayerPrefs.DeleteAll();
        // The earlier dialog reference is kept, so the test expects the same instance to be set up
        // again for loading.
        Open(GameEventType.ViewAlarm_CloudLoad);
        Assert.Equal(Caption("warning_0020"), dialog.contentLabel.text);
        Assert.Equal(Caption("btn_0021"), dialog.priceLabel.text);
        // Clearing here makes the later Cloud_DONE check belong to the load rather than the save.
        events.received.Clear();

        dialog.OnClickButton_Purchase();

        Assert.Equal(777, DataManager.GetData.commonInfo.coin);
        Assert.Equal(2, DataManager.GetData.questInfo.questIndex);
        Assert.Equal(Enumerable.Range(1, 400), DataManager.GetData.characterList);
        Assert.Equal(uuid, DataManager.GetPW());
        Assert.Equal(Caption("warning_0016"), scene.alertLabel.text);
        Assert.Contains(GameEventType.Cloud_DONE, events.received);
    }

    [Theory]
    [InlineData(GameEventType.ViewAlarm_CloudSave, "warning_0017")]
    [InlineData(GameEventType.ViewAlarm_CloudLoad, "warning_0018")]
    public void WithoutICloudTheDialogIsDoneWithAWarningAndThePlayerIsUntouched(GameEventType mode, string warning)
    {
        Application.platform = RuntimePlatform.Android;
        var before = DataManager.GetData;
        DataManager.cloudMax = 0;
        var dialog = Open(mode);

        dialog.OnClickButton_Purchase();

        Assert.Equal(Caption(warning), scene.alertLabel.text);
        Assert.Equal(Caption("btn_0023"), dialog.backLabel.text);
        // Same, not just equal: the player object must not be replaced when no cloud is available.
        Assert.Same(before, DataManager.GetData);
        Assert.Equal(0, DataManager.cloudMax);
        Assert.DoesNotContain(GameEventType.Cloud_DONE, events.received);
    }
}
