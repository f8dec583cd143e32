/*
 * Exercises the foothold board on a scene built by SceneTest: landing, auto-jump, jetpack, and
 * recycling rows that reach the dead zone. Each test edits table nodes or game state and drives
 * the scene through its helpers or NJUtil.SendGameEvent. It then checks the grounded foothold, the
 * score, FootholdController's static state and events.received.
 */
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using UnityEngine;
using Xunit;

public class BoardPlayTest : SceneTest
{
    /// <summary>
    /// Single throws when no foothold, or more than one, holds the character, so every call also
    /// checks that exactly one is grounded.
    /// </summary>
    Item_Foothold Grounded()
    {
        return scene.Footholds().Single(item => item.mStateInfo.isGroundedCharacter);
    }

    [Fact]
    public void LandingFindsTheReviveFootholdAndTheStillFootholdsInRange()
    {
        // Making row 3 a moving foothold keeps it out of the still-foothold set built below, and
        // that set is asserted not to contain it.
        scene.Row(3).GetItem().firstTableInfo.move_dir = TableContext_Data.MoveDirection.RIGHT;
        scene.Land(scene.Row(2));

        var revive = FootholdController.reviveFootholdItem;
        Assert.True(revive.IsNormalFoothold && revive.GetNumber > 2 && !revive.mStateInfo.isThirdItem);
        Assert.DoesNotContain(scene.Footholds(), item => item.gameObject.activeSelf && !item.mStateInfo.isThirdItem && item.IsNormalFoothold && item.GetNumber > 2 && item.GetNumber < revive.GetNumber);
        Assert.Contains(GameEventType.Complete_CheckedReviveFoothold, events.received);
        Assert.Contains(GameEventType.InRangedItemCheck_Complete, events.received);

        float y = scene.Row(2).transform.localPosition.y;
        // Expected set: active still footholds above row 2 whose height is at most 300 units above
        // the landing row. With row 2 at y 400, heights from just over 400 up to 700 count.
        var expected = scene.Footholds().Where(item => item.gameObject.activeSelf && !item.IsMoveFoothold && item.GetNumber > 2
            && item.transform.localPosition.y > y && item.transform.localPosition.y <= y + 300).OrderBy(item => item.mStateInfo.itemUniqueIndex).ToList();
        Assert.DoesNotContain(scene.Row(3), expected);
        foreach (var type in new[] { GameEventType.OnGroundedCharacter, GameEventType.CheckNextItem, GameEventType.Reset_Character })
        {
            // InRangedItem is static and cleared before each event, so each of the three events
            // must rebuild the same range by itself.
            FootholdController.InRangedItem.Clear();
            NJUtil.SendGameEvent(type, null, 2);
            Assert.Equal(expected, FootholdController.InRangedItem.Select(item => item.GetComponent<Item_Foothold>()).OrderBy(item => item.mStateInfo.itemUniqueIndex));
        }
    }

    [Fact]
    public void WithNoNormalFootholdAboveLandingLeavesNoRevivePoint()
    {
        foreach (var item in scene.Footholds().Where(item => item.GetNumber > 2 && item.GetItem() != null))
        {
            foreach (var node in new TableContext_Data.Node[] { item.GetItem().firstTableInfo, item.GetItem().secondTableInfo, item.GetItem().thirdTableInfo })
            {
                if (node != null) node.fh_property = TableContext_Data.Property.plate_trampoline;
            }
        }

        // Bounded by a five-second wait, so a revive search that never ends fails instead of
        // hanging the run.
        Assert.True(Task.Run(() => scene.Land(scene.Row(2))).Wait(5000));

        Assert.Null(FootholdController.reviveFootholdItem);
        Assert.Contains(GameEventType.Complete_CheckedReviveFoothold, events.received);
    }

    [Fact]
    public void AutoJumpLandsOnTheMainFootholdThatManyRowsUp()
    {
        scene.Land(scene.Row(2));
        events.received.Clear();

        // Arguments are enabled, row count and jump type; three rows from row 2 lands on row 5 and
        // scores 3.
        NJUtil.SendGameEvent(GameEventType.Auto_Jump, null, true, 3, Item_Character.JumpType.AutoJump);

        Assert.Same(scene.Row(5), Grounded());
        Assert.Equal(scene.Row(5).transform.localPosition.y, scene.Character().GetLandingPosition.y);
        Assert.Equal(3, DataManager.GetData.commonInfo.inGameScore);
        Assert.Contains(GameEventType.OnGroundedCharacter, events.received);
    }

    [Fact]
    public void JetpackPlaysItsSoundAndPassesTheTablesRowCount()
    {
        scene.Land(scene.Row(2));

        NJUtil.SendGameEvent(GameEventType.Enable_JetPack);

        Assert.Equal("Sound/sfx_jetpack", AudioSource.lastPlayed.name);
        // From row 2 the jetpack carries the character ten rows, to row 12, scoring one point per
        // row.
        Assert.Same(scene.Row(12), Grounded());
        Assert.Equal(10, DataManager.GetData.commonInfo.inGameScore);
    }

    [Theory]
    [InlineData(false, 3)]
    [InlineData(true, 10)]
    public void AutoJumpMovesNothingWhenOffOrOutOfReach(bool enabled, int rows)
    {
        // From row 12, neither a disabled three-row jump nor an enabled ten-row one moves the
        // character or scores; 12 + 10 = 22 lies past row 19, the top row.
        scene.Land(scene.Row(12));
        float y = scene.Character().GetLandingPosition.y;

        NJUtil.SendGameEvent(GameEventType.Auto_Jump, null, enabled, rows, Item_Character.JumpType.AutoJump);

        Assert.Same(scene.Row(12), Grounded());
        Assert.Equal(y, scene.Character().GetLandingPosition.y);
        Assert.Equal(0, DataManager.GetData.commonInfo.inGameScore);
    }

    [Fact]
    public void ASideFootholdGoesBackToItsPoolAndAMainOneBecomesTheTopRow()
    {
        var side = scene.Footholds().First(item => item.IsActive_SecondItem || item.IsActive_ThirdItem);
        float top = scene.Row(19).transform.localPosition.y;
        var main = scene.Row(0);

        // Row 0 is renumbered 20 and moved above row 19, while the side foothold is parked at x
        // 2000 and deactivated.
        scene.IntoDeadZone(main);
        scene.IntoDeadZone(side);

        Assert.False(side.gameObject.activeSelf || side.IsActive_SecondItem || side.IsActive_ThirdItem);
        Assert.Equal(2000f, side.transform.localPosition.x);
        Assert.Equal(20, main.GetNumber);
        Assert.True(main.gameObject.activeSelf && main.transform.localPosition.y > top);
    }

    [Fact]
    public void InFeverTheNewRowHasThreeCoinFootholdsAndTheTableStaysAsItWas()
    {
        // The table is serialized before and after, so changing a table node while building the
        // fever row fails the last assertion.
        string table = JsonConvert.SerializeObject(TableManager.Instance.GetData());
        DataManager.GetData.commonInfo.isFever = true;

        scene.IntoDeadZone(scene.Row(0));

        var row = scene.Footholds().Where(item => item.gameObject.activeSelf && item.GetNumber == 20).ToList();
        Assert.Equal(3, row.Count);
        var main = scene.Row(20).GetItem().firstTableInfo;
        foreach (var node in new TableContext_Data.Node[] { main, row.Single(item => item.IsActive_SecondItem).GetItem().secondTableInfo, row.Single(item => item.IsActive_ThirdItem).GetItem().thirdTableInfo })
        {
            // In fever, all three nodes of the new row carry a coin and share the main node's
            // plate kind.
            Assert.Equal(TableContext_Data.RespawnItemType.COIN, node.respawn_item_type);
            Assert.Equal(main.fh_property, node.fh_property);
        }
        Assert.Equal(table, JsonConvert.SerializeObject(TableManager.Instance.GetData()));
    }

    [Fact]
    public void InFeverARowWhoseGroupHasNoSideNodesIsPlacedAlone()
    {
        // With both side lists empty, PickNode finds no candidates and returns null, so the fever
        // row must still place its main foothold alone.
        TableManager.Instance.GetData().second_foothold_list.Clear();
        TableManager.Instance.GetData().third_foothold_list.Clear();
        DataManager.GetData.commonInfo.isFever = true;

        scene.IntoDeadZone(scene.Row(0));

        Assert.Single(scene.Footholds(), item => item.gameObject.activeSelf && item.GetNumber == 20);
        Assert.NotNull(scene.Row(20));
    }
}
