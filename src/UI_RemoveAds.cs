/*
 * One popup serves two prompts: buying the remove-ads product, and confirming a cloud save or
 * load. Incoming ViewAlarm events pick the mode through ChangeUI, which stores it in AlarmType and
 * swaps the captions. The purchase button then acts on AlarmType, starting an in-app purchase or a
 * cloud save or load. Purchase results come back through the static
 * PaymentManager.OnPurchasedComplete event and cloud results through callbacks, and each result
 * ends in an alert message.
 */
using UnityEngine;

public class UI_RemoveAds : UIMaster
{
    public UILabel titleLabel;
    public UILabel contentLabel;
    public UILabel priceLabel;
    public UILabel backLabel;

    /// <summary>
    /// The current mode. Only ChangeUI sets it, so the purchase button follows the last alarm event
    /// handled, not the default captions from SetUI.
    /// </summary>
    GameEventType AlarmType;

    /// <summary>
    /// The product index, used both for the price caption and to find the inapp_list row to buy.
    /// </summary>
    private int productIndex = 1;

    public override void Awake()
    {
        base.Awake();
        NJUtil.Resize3vs4(transform);
    }

    void OnEnable()
    {
        RegisterGameEvent(GameEventType.ViewAlarm_Ads);
        RegisterGameEvent(GameEventType.ViewAlarm_CloudSave);
        RegisterGameEvent(GameEventType.ViewAlarm_CloudLoad);
        RegisterGameEvent(GameEventType.Cloud_DONE);

        SetUI();
    }

    void OnDisable()
    {
        UnregisterGameEvent();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Removing the handler keeps the static event from calling into a destroyed popup when a
        // purchase finishes after the popup is gone.
        PaymentManager.OnPurchasedComplete -= OnPurchasedComplete;
    }

    public override void HandleGameEvent(GameEvent ge)
    {
        switch (ge.event_type)
        {
            case GameEventType.ViewAlarm_Ads:
                {
                    ChangeUI(GameEventType.ViewAlarm_Ads);
                }
                break;

            case GameEventType.ViewAlarm_CloudSave:
                {
                    ChangeUI(GameEventType.ViewAlarm_CloudSave);
                }
                break;

            case GameEventType.ViewAlarm_CloudLoad:
                {
                    ChangeUI(GameEventType.ViewAlarm_CloudLoad);
                }
                break;

            case GameEventType.Cloud_DONE:
                {
                    ChangeUI(GameEventType.Cloud_DONE);
                }
                break;
        }
    }

    /// <summary>
    /// Fills the same captions as the remove-ads mode but leaves AlarmType unchanged.
    /// </summary>
    void SetUI()
    {
        titleLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("lobby_0001");
        contentLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("warning_0003");
        priceLabel.text = MonoSingleton<PaymentManager>.Instance.GetPriceString(productIndex);
        backLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("btn_0014");
    }

    void ChangeUI(GameEventType _state)
    {
        AlarmType = _state;

        if(AlarmType == GameEventType.ViewAlarm_Ads)
        {
            titleLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("lobby_0001");
            contentLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("warning_0003");
            priceLabel.text = MonoSingleton<PaymentManager>.Instance.GetPriceString(productIndex);
            backLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("btn_0014");
        }
        else if(AlarmType == GameEventType.Cloud_DONE)
        {
            // Only the back button caption changes; the title, content and price texts stay from
            // the previous mode.
            backLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("btn_0023");
        }
        else
        {
            // Shared cloud captions are set first. The price caption is then replaced in both the
            // save and load cases, which, given HandleGameEvent's four types, are the only ways
            // into this branch.
            titleLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("warning_0014");
            priceLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("btn_0001");
            backLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("btn_0002");

            if (AlarmType == GameEventType.ViewAlarm_CloudSave)
            {
                priceLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("btn_0020");
                contentLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("warning_0019");
            }
            else if (AlarmType == GameEventType.ViewAlarm_CloudLoad)
            {
                priceLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("btn_0021");
                contentLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("warning_0020");
            }
        }
    }

    void OnPurchasedComplete(bool isSuccess, string product, float price)
    {
        // Unsubscribes on the first result, so each purchase gives one alert.
        PaymentManager.OnPurchasedComplete -= OnPurchasedComplete;
        if(isSuccess)
        {
            NJUtil.SendGameEvent(GameEventType.ShowAlertMessage, null, TableManager.Instance.GetCaption("warning_0012"));
        }
        else
        {
            NJUtil.SendGameEvent(GameEventType.ShowAlertMessage, null, TableManager.Instance.GetCaption("warning_0013"));
        }
    }

    public void OnClickButton_Purchase()
    {
        if(AlarmType == GameEventType.ViewAlarm_Ads)
        {
            var inapp_data = MonoSingleton<TableManager>.Instance.GetData().inapp_list.Find(item => { return item.idx == productIndex; });

            // When no inapp row has productIndex as its idx, the press does nothing and shows no message.
            if (inapp_data != null)
            {
                if (MonoSingleton<PaymentManager>.Instance.IsCorrectInAppSetting(NJUtil.GetINAPPCode(inapp_data)))
                {
                    // Subscribed once, before buying, so a completion reported during BuyProductID
                    // is still received and shown once.
                    PaymentManager.OnPurchasedComplete -= OnPurchasedComplete;
                    PaymentManager.OnPurchasedComplete += OnPurchasedComplete;
                    MonoSingleton<PaymentManager>.Instance.BuyProductID(NJUtil.GetINAPPCode(inapp_data));
                }
                else
                {
                    NJUtil.SendGameEvent(GameEventType.ShowAlertMessage, null, TableManager.Instance.GetCaption("error_0001"));
                }
            }
        }
        else if(AlarmType == GameEventType.ViewAlarm_CloudSave)
        {
            // The popup switches to the finished state whether or not the save succeeded; only
            // success also broadcasts Cloud_DONE.
            EventSingleton<GameServiceManager>.Instance.SaveCloud((isSuccess) =>
            {
                ChangeUI(GameEventType.Cloud_DONE);

                if (isSuccess)
                {
                    NJUtil.SendGameEvent(GameEventType.ShowAlertMessage, null, TableManager.Instance.GetCaption("warning_0015"));
                    NJUtil.SendGameEvent(GameEventType.Cloud_DONE);
                }
                else
                {
                    NJUtil.SendGameEvent(GameEventType.ShowAlertMessage, null, TableManager.Instance.GetCaption("warning_0017"));
                }
            });
        }
        else if(AlarmType == GameEventType.ViewAlarm_CloudLoad)
        {
            // Same flow as the save branch, with alert captions for loading.
            EventSingleton<GameServiceManager>.Instance.LoadCloud((isSuccess) =>
            {
                ChangeUI(GameEventType.Cloud_DONE);
                if (isSuccess)
                {
                    NJUtil.SendGameEvent(GameEventType.ShowAlertMessage, null, TableManager.Instance.GetCaption("warning_0016"));
                    NJUtil.SendGameEvent(GameEventType.Cloud_DONE);
                }
                else
                {
                    NJUtil.SendGameEvent(GameEventType.ShowAlertMessage, null, TableManager.Instance.GetCaption("warning_0018"));
                }
            });
        }
    }

    public void OnClickButton_Close()
    {
        NJUtil.SendGameEvent(GameEventType.Close_UI, null, PrefabName.UI_RemoveAds);
    }
}
