/*
 * Checks that the game lays the foothold board out correctly when play starts and again after game
 * over. AssertLaidOut is the shared check: the main footholds must be numbered 0 to
 * FOOTHOLD_CREATE_COUNT-1 and rise in height from y 0. Every other active foothold shares its main
 * row's height at its own x, and unused ones sit parked and empty. The start test also checks the
 * item indexes, while the game-over test checks that the same objects are reused and that every
 * extra active foothold holds an item.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BoardLayoutTest : SceneTest
{
    void AssertLaidOut()
    {
        var placed = scene.Footholds().Where(item => item.gameObject.activeSelf).ToList();
        // Main footholds are those marked neither second nor third item; sorting by number makes
        // list index equal foothold number, which the next line proves and main[row.Key] relies
        // on.
        var main = placed.Where(item => !item.mStateInfo.isSecondItem && !item.mStateInfo.isThirdItem).OrderBy(item => item.GetNumber).ToList();
        Assert.Equal(Enumerable.Range(0, CommonInfo.FOOTHOLD_CREATE_COUNT), main.Select(item => item.GetNumber));
        Assert.Equal(0f, main[0].transform.localPosition.y);
        for (int i = 1; i < main.Count; i++)
        {
            Assert.True(main[i].transform.localPosition.y > main[i - 1].transform.localPosition.y);
        }
        foreach (var row in placed.GroupBy(item => item.GetNumber))
        {
            float y = main[row.Key].transform.localPosition.y;
            Assert.All(row, item => Assert.Equal(y, item.transform.localPosition.y));
            // Distinct x count equal to row size means no two footholds in one row share a
            // horizontal position.
            Assert.Equal(row.Count(), row.Select(item => item.transform.localPosition.x).Distinct().Count());
        }
        foreach (var item in scene.Footholds().Where(item => !item.gameObject.activeSelf))
        {
            Assert.Equal(2000f, item.transform.localPosition.x);
            Assert.False(item.IsActive_SecondItem || item.IsActive_ThirdItem);
        }
        Assert.Contains(GameEventType.Set_FootHold_InitComplete, events.received);
    }

    [Fact]
    public void GameManagerLaysTheBoardOutAtStart()
    {
        AssertLaidOut();
        // Indexes 1 to 60 in order mean the scene holds exactly 60 footholds, each with its own
        // index.
        Assert.Equal(Enumerable.Range(1, 60), scene.Footholds().Select(item => item.mStateInfo.itemUniqueIndex).OrderBy(i => i));
        Assert.Contains(scene.Footholds(), item => item.IsActive_SecondItem || item.IsActive_ThirdItem);
    }

    [Fact]
    public void GameOverLaysTheSameObjectsOutAgain()
    {
        var before = scene.Footholds();
        var claimedBefore = before.Where(item => item.IsActive_SecondItem || item.IsActive_ThirdItem).ToList();
        // Clearing first makes the InitComplete check inside AssertLaidOut prove the relayout sent
        // it, not the start.
        events.received.Clear();

        GameManager.Instance.ChangeState(GameState.GameOver);

        Assert.Equal(before, scene.Footholds());
        AssertLaidOut();
        var claimedAfter = scene.Footholds().Where(item => item.IsActive_SecondItem || item.IsActive_ThirdItem).ToList();
        // For example, with 4 footholds holding items, active count must be FOOTHOLD_CREATE_COUNT
        // + 4.
        Assert.Equal(claimedAfter.Count, scene.Footholds().Count(item => item.gameObject.activeSelf) - CommonInfo.FOOTHOLD_CREATE_COUNT);
    }
}
