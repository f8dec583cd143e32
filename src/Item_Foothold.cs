using UnityEngine;

/// <summary>
/// One foothold object of FootholdController's pools.
/// </summary>
public class Item_Foothold : MonoBehaviour
{
    public class StateInfo
    {
        public int itemUniqueIndex;
        public bool isSecondItem;
        public bool isThirdItem;
        public bool isSecondItem_Active;
        public bool isThirdItem_Active;
        public bool isGroundedCharacter;
    }

    public StateInfo mStateInfo = new StateInfo();

    FootHold_Info info;

    public void SetItem(FootHold_Info _info)
    {
        info = _info;
    }

    public FootHold_Info GetItem()
    {
        return info;
    }

    /// <summary>
    /// The row number; -1 before the foothold is first placed.
    /// </summary>
    public int GetNumber
    {
        get { return info != null ? info.number : -1; }
    }

    public TableContext_Data.SpawnPosition GetSpawnPosition
    {
        get { return info.mySpwanPosition; }
    }

    /// <summary>
    /// The table node the foothold was made from; row 0 has none.
    /// </summary>
    TableContext_Data.Node TableNode
    {
        get
        {
            if (info == null)
            {
                return null;
            }
            if (info.firstTableInfo != null)
            {
                return info.firstTableInfo;
            }
            if (info.secondTableInfo != null)
            {
                return info.secondTableInfo;
            }
            return info.thirdTableInfo;
        }
    }

    /// <summary>
    /// A foothold without a table node is a normal plate.
    /// </summary>
    public TableContext_Data.Property GetFootholdProperty
    {
        get { return TableNode != null ? TableNode.fh_property : TableContext_Data.Property.plate_normal; }
    }

    public bool IsNormalFoothold
    {
        get { return GetFootholdProperty == TableContext_Data.Property.plate_normal; }
    }

    public bool IsMoveFoothold
    {
        get { return TableNode != null && TableNode.move_dir != TableContext_Data.MoveDirection.NONE; }
    }

    public bool IsActive_SecondItem
    {
        get { return mStateInfo.isSecondItem_Active; }
    }

    public bool IsActive_ThirdItem
    {
        get { return mStateInfo.isThirdItem_Active; }
    }

    /// <summary>
    /// Where the character stands on this foothold.
    /// </summary>
    public Vector3 GetLandingPosition
    {
        get { return transform.localPosition; }
    }

    /// <summary>
    /// The character has left this foothold.
    /// </summary>
    public void PlayerJumped()
    {
        mStateInfo.isGroundedCharacter = false;
    }
}
