/*
 * Simulates mouse drags and checks the swipe direction shown on screen and the printed rotation of
 * the gear.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TouchTests : GameTest
{
    private string Swipe(int x, int y)
    {
        // The drag starts at (100, 100) and ends offset by (x, y), so Swipe(60, 20) releases at
        // (160, 120).
        Run("mouse down 100 100", "mouse up " + (100 + x) + " " + (100 + y));
        return Find("Output").GetComponent<TextMesh>().text;
    }

    [Fact]
    public void ASwipeShowsItsDirection()
    {
        Open("TouchTest");
        Assert.Equal("Right", Swipe(60, 20));
    }

    [Fact]
    public void SwipesAlongAnAxisDiagonalsAndShortMoves()
    {
        Open("TouchTest");
        Assert.Equal("Up", Swipe(0, 50));
        Assert.Equal("Down", Swipe(0, -50));
        Assert.Equal("Left", Swipe(-50, 0));
        Assert.Equal("Right", Swipe(50, 0));
        // Equal diagonals resolve by sign: (40, 40) reads Up but (-40, -40) reads Left, and (10,
        // 10) is too short to count.
        Assert.Equal("Up", Swipe(40, 40));
        Assert.Equal("Left", Swipe(-40, -40));
        Assert.Equal("None", Swipe(10, 10));
    }

    [Fact]
    public void TheGearTurnsClockwiseHalfADegreeAFrame()
    {
        StaticParams.CurrentLevelListType = LevelListType.OwnLevels;
        Open("SelectLevel");
        Run("wait 1", "show Canvas/OurLevelGear");
        // The pattern accepts a minus sign because clockwise turning prints as negative. Two more
        // seconds must lower the angle by exactly 30, so -15 would become -45.
        int first = int.Parse(Regex.Match(Printed(), @"turned (-?\d+)").Groups[1].Value);
        Assert.True(first < 0);
        Run("wait 2", "show Canvas/OurLevelGear");
        Assert.Contains("turned " + (first - 30), Printed());
    }
}
