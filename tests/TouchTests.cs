using UnityEngine;
using Xunit;

public class TouchTests : GameTest
{
    private string Swipe(int x, int y)
    {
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
        Assert.Equal("Up", Swipe(40, 40));
        Assert.Equal("Left", Swipe(-40, -40));
        Assert.Equal("None", Swipe(10, 10));
    }

    [Fact]
    public void TheGearTurns()
    {
        StaticParams.CurrentLevelListType = LevelListType.OwnLevels;
        Open("SelectLevel");
        Quaternion before = Find("Canvas/OurLevelGear").transform.rotation;
        Run("wait 0.1");
        Assert.NotEqual(before, Find("Canvas/OurLevelGear").transform.rotation);
    }
}
