/*
 * Asks the player to rate the app, with one button that opens the store page for the running
 * platform and one that dismisses the prompt. Either button stores 1 under the AppRate preference
 * and then closes the popup through a Close_UI event. Pressing Escape takes the dismiss path once
 * per showing.
 */
using UnityEngine;

public class UI_RateAPP : UIMaster
{
    public UILabel titleLabel;
    public UILabel contentLabel;
    public UILabel rateLabel;
    public UILabel backLabel;

    /// <summary>
    /// Set on each close path and reset on each enable; it keeps a repeated Escape from sending
    /// more than one close request.
    /// </summary>
    bool isClose;

    string url_link = string.Empty;

    public override void Awake()
    {
        base.Awake();
        NJUtil.Resize3vs4(transform);
        MonoSingleton<TableManager>.Instance.GetConstraints("app_link", ref url_link, string.Empty);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isClose == false)
            {
                isClose = true;
                OnClickButton_Close();
            }
        }
    }

    void OnEnable()
    {
        SetUI();
        // Reset after SetUI so each new showing accepts Escape again.
        isClose = false;
    }

    void OnDisable()
    {
        UnregisterGameEvent();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }

    public override void HandleGameEvent(GameEvent ge)
    {
        switch(ge.event_type)
        {

        }
    }

    void SetUI()
    {
        titleLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("lobby_0006");
        contentLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("warning_0006");
        rateLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("btn_0013");
        backLabel.text = MonoSingleton<TableManager>.Instance.GetCaption("btn_0014");
    }

    public void OnClickButton_Link()
    {
        isClose = true;

        // Stored before the store opens, and the same value is stored on dismiss.
        NJUtil.PlayerPrefs_Set(PlayerPrefsKey.AppRate, 1);

        string[] url = new string[] {
            "https://play.google.com/store/apps/details?id=com.example.samplegame",
            "https://itunes.apple.com/app/sample-game/id0000000000?l=ko&ls=1&mt=8"
        };

        // Android opens the first address and iPhone the second; any other platform, such as the
        // editor, falls back to the first.
        if (!string.IsNullOrEmpty(url[0]) && Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL(url[0]);
        }
        else if (!string.IsNullOrEmpty(url[1]) && Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL(url[1]);
        }
        else
        {
            Application.OpenURL(url[0]);
        }

        NJUtil.SendGameEvent(GameEventType.Close_UI, null, PrefabName.UI_RateAPP);
    }

    public void OnClickButton_Close()
    {
        isClose = true;

        NJUtil.PlayerPrefs_Set(PlayerPrefsKey.AppRate, 1);
        NJUtil.SendGameEvent(GameEventType.Close_UI, null, PrefabName.UI_RateAPP);
    }
}
