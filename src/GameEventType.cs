/// <summary>
/// Every event sent through NJUtil.SendGameEvent.
/// </summary>
public enum GameEventType
{
    /// <summary>
    /// Arguments in order: isSecondItem, isThirdItem, itemUniqueIndex, as GameScene.IntoDeadZone
    /// sends them.
    /// </summary>
    IntoDeadZone_Foothold,
    ChangeState,
    /// <summary>
    /// One int argument: the row number of the foothold landed on, sent by Item_Character.Jump.
    /// </summary>
    OnGroundedCharacter,
    Reset_Character,
    Auto_Jump,
    Enable_JetPack,
    CheckNextItem,
    Fever_Start,
    Fever_End,
    DeathScene_Start,
    PlaySound,
    Set_FootHold_InitComplete,
    Complete_CheckedReviveFoothold,
    InRangedItemCheck_Complete,
    Update_Coin,
    Quest_SkipComplete,
    Quest_RewarComplete,
    ViewAD_Quest,
    ShowAlertMessage,
    View_UI,
    Close_UI,
    ViewAlarm_Ads,
    ViewAlarm_CloudSave,
    ViewAlarm_CloudLoad,
    Cloud_DONE,
}
