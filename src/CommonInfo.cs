/// <summary>
/// The board's constants, and the player's common state held by DataManager.GetData.commonInfo.
/// </summary>
public class CommonInfo
{
    /// <summary>
    /// Objects in each foothold pool.
    /// </summary>
    public const int FOOTHOLD_CREATE_COUNT = 20;
    public const float LEFT_POSITION = -200f;
    public const float RIGHT_POSITION = 200f;

    public int coin = 0;
    public bool isFever = false;
    /// <summary>
    /// Boost items used in this run.
    /// </summary>
    public int usedBoostItem = 0;
    public int inGameScore = 0;

    public int GetCoin()
    {
        return coin;
    }

    public int GetUsedBoostItem()
    {
        return usedBoostItem;
    }

    public void InGameAddScore(int value)
    {
        inGameScore += value;
    }
}
