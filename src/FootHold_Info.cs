/// <summary>
/// What one foothold holds for its row: the row number, its side, and the table node it was made from.
/// </summary>
public class FootHold_Info
{
    public int number;
    public TableContext_Data.SpawnPosition mySpwanPosition = TableContext_Data.SpawnPosition.CENTER;
    public bool isSecondFoothold;
    public bool isThirdFoothold;
    public TableContext_Data.FootHold_Node firstTableInfo;
    public TableContext_Data.SecondFootHold_Node secondTableInfo;
    public TableContext_Data.ThirdFootHold_Node thirdTableInfo;
    public LineInfo lineInfoList;
}
