using System.Collections.Generic;

/// <summary>
/// The spawn sides and move directions of every foothold in one row.
/// </summary>
public class LineInfo
{
    public List<TableContext_Data.SpawnPosition> spawnList = new List<TableContext_Data.SpawnPosition>();
    public List<TableContext_Data.MoveDirection> directionList = new List<TableContext_Data.MoveDirection>();
}
