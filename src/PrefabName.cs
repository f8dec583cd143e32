/// <summary>
/// Prefab and screen names; ToString gives the GameObject name that lookups match.
/// </summary>
public enum PrefabName
{
    Item_Foothold,
    Item_Character,
    UI_Currency,
    UI_Quest,
    UI_RateAPP,
    UI_RemoveAds,
}
