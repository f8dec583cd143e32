/*
 * Registers three events in Awake. It shows or hides the child of uiRoot whose name equals the
 * PrefabName read from the event, or puts the event's text on alertLabel and shows it. Nothing
 * here hides the alert again.
 */
using UnityEngine;

/// <summary>
/// Opens and closes the screens that the scene places under the UI root, and shows alert messages.
/// </summary>
public class UIManager : GameEventHandler
{
    public GameObject uiRoot;
    public UILabel alertLabel;

    void Awake()
    {
        RegisterGameEvent(GameEventType.View_UI);
        RegisterGameEvent(GameEventType.Close_UI);
        RegisterGameEvent(GameEventType.ShowAlertMessage);
    }

    public override void HandleGameEvent(GameEvent ge)
    {
        switch (ge.event_type)
        {
            case GameEventType.View_UI:
                {
                    // The lookup uses the enum value's text as the child's name, so each screen
                    // object must keep exactly that name or Find gives null here.
                    uiRoot.transform.Find(ge.ReadEnum<PrefabName>().ToString()).gameObject.SetActive(true);
                }
                break;

            case GameEventType.Close_UI:
                {
                    uiRoot.transform.Find(ge.ReadEnum<PrefabName>().ToString()).gameObject.SetActive(false);
                }
                break;

            case GameEventType.ShowAlertMessage:
                {
                    alertLabel.text = ge.ReadString();
                    alertLabel.gameObject.SetActive(true);
                }
                break;
        }
    }
}
