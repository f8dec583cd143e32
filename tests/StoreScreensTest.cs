/*
 * Tests the rate prompt and the remove-ads purchase dialog. Both ways of leaving the rate prompt
 * store AppRate as 1 and close it. The link button opens the store that Application.platform
 * selects, Escape closes it only once per showing, and a review request raises the device's
 * request count. The remove-ads dialog shows the table price, alerts on every unpaid attempt,
 * confirms a paid one, refuses a product code the store lacks, and closes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RatePromptTest : SceneTest
{
    UI_RateAPP Open()
    {
        NJUtil.SendGameEvent(GameEventType.View_UI, null, PrefabName.UI_RateAPP);
        return scene.rateApp;
    }

    [Theory]
    [InlineData(RuntimePlatform.IPhonePlayer, "https://itunes.apple.com/")]
    [InlineData(RuntimePlatform.Android, "https://play.google.com/")]
    public void RatingStoresAppRateOpensThePlatformsStoreAndCloses(RuntimePlatform platform, string store)
    {
        // The platform is set before opening so the link picks that platform's store.
        Application.platform = platform;
        var rate = Open();
        Assert.Equal(Caption("lobby_0006"), rate.titleLabel.text);
        Assert.Equal(Caption("btn_0013"), rate.rateLabel.text);

        rate.OnClickButton_Link();

        Assert.Equal(1, PlayerPrefs.GetInt("AppRate"));
        Assert.StartsWith(store, Application.lastOpenedURL);
        Assert.False(rate.gameObject.activeSelf);
    }

    [Fact]
    public void BackStoresAppRateAndCloses()
    {
        Open().OnClickButton_Close();

        Assert.Equal(1, PlayerPrefs.GetInt("AppRate"));
        Assert.False(scene.rateApp.gameObject.activeSelf);
    }

    [Fact]
    public void EscapeClosesOncePerShowing()
    {
        for (int showing = 0; showing < 2; showing++)
        {
            Open();
            // Clearing after each opening makes the single Close_UI count hold per showing.
            events.received.Clear();
            EngineLoop.PressKey(KeyCode.Escape);
            EngineLoop.Frame();
            // A second press after the prompt has closed must not send another Close_UI.
            EngineLoop.PressKey(KeyCode.Escape);
            EngineLoop.Frame();

            Assert.False(scene.rateApp.gameObject.activeSelf);
            Assert.Single(events.received, GameEventType.Close_UI);
        }
    }

    [Fact]
    public void TheReviewRequestReachesTheStore()
    {
        // The request count is compared to its earlier value rather than to 1, since it may not
        // start at zero.
        int before = UnityEngine.iOS.Device.reviewRequests;

        NativeReviewRequest.RequestReview();

        Assert.Equal(before + 1, UnityEngine.iOS.Device.reviewRequests);
    }
}

public class RemoveAdsTest : SceneTest
{
    UI_RemoveAds Open()
    {
        NJUtil.SendGameEvent(GameEventType.View_UI, null, PrefabName.UI_RemoveAds);
        NJUtil.SendGameEvent(GameEventType.ViewAlarm_Ads);
        return scene.removeAds;
    }

    [Fact]
    public void TheDialogShowsThePriceAndAnUnpaidPurchaseFails()
    {
        var dialog = Open();
        Assert.Equal(Caption("lobby_0001"), dialog.titleLabel.text);
        Assert.Equal(Caption("warning_0003"), dialog.contentLabel.text);
        // The price label shows a price string rather than a caption.
        Assert.Equal("$0.99", dialog.priceLabel.text);
        Assert.Equal(Caption("btn_0014"), dialog.backLabel.text);

        dialog.OnClickButton_Purchase();
        // Two clicks check that a failed purchase leaves the dialog usable and alerts again each
        // time.
        dialog.OnClickButton_Purchase();

        Assert.Equal(Caption("warning_0013"), scene.alertLabel.text);
        Assert.Equal(2, events.received.Count(type => type == GameEventType.ShowAlertMessage));
    }

    [Fact]
    public void APaidPurchaseSucceeds()
    {
        var dialog = Open();
        // Payment is allowed after opening but before clicking, so only this purchase succeeds.
        PaymentManager.Instance.SetWillPay(true);

        dialog.OnClickButton_Purchase();

        Assert.Equal(Caption("warning_0012"), scene.alertLabel.text);
    }

    [Fact]
    public void AProductTheStoreDoesNotKnowIsRefused()
    {
        var dialog = Open();
        // The fresh scene runs as iPhone, so changing the first product's iOS code makes the
        // purchase use a code the store lacks.
        TableManager.Instance.GetData().inapp_list[0].ios_code = "com.example.samplegame.unknown";

        dialog.OnClickButton_Purchase();

        Assert.Equal(Caption("error_0001"), scene.alertLabel.text);
    }

    [Fact]
    public void CloseClosesTheDialog()
    {
        Open().OnClickButton_Close();

        Assert.False(scene.removeAds.gameObject.activeSelf);
    }
}
