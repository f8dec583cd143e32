/// <summary>
/// Where the next row continues within its foothold group.
/// </summary>
[System.Serializable]
public class NextCreateFoothold_GorupInfo
{
    public int nexInnerFootgoldNumber = 0;
    int currentGroup = -1;

    public void Init()
    {
        nexInnerFootgoldNumber = 0;
        currentGroup = -1;
    }

    /// <summary>
    /// 0 when the group changes, else the number after the last row's.
    /// </summary>
    public int GetInnerFootHoldNumber(int gidx)
    {
        if (gidx != currentGroup)
        {
            currentGroup = gidx;
            nexInnerFootgoldNumber = 0;
        }
        return nexInnerFootgoldNumber;
    }
}
