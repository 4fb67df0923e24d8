/*
 * Drives the level builder scene through text commands and checks what it does: figures copied
 * from the panel onto the field, moved and refused, the field cleared, levels saved to files or
 * refused, and the way back to the menu. Each test opens LevelBuilder and sends touches through
 * PlaceFigureOne, Drag and Run. It then reads the fill matrix through Fill and Filled, the sound
 * lines through Printed and saved files through SavedLevel.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class BuilderTests : GameTest
{
    private static int[,] Fill()
    {
        return Find("GameField").GetComponent<LevelBuildField>().GameFieldFillMatrix;
    }

    /// <summary>
    /// Counts filled cells by summing, which holds while every cell is 0 or 1; one figure one adds
    /// 5.
    /// </summary>
    private static int Filled()
    {
        int count = 0;
        foreach (int cell in Fill()) count += cell;
        return count;
    }

    /// <summary>
    /// Takes a copy of panel figure 1 (2 wide, 4 high) and drops it with its block 0,0 on the cell;
    /// each tap on the panel takes a copy, the one after a copy too.
    /// </summary>
    private void PlaceFigureOne(float x, float y)
    {
        // For the cell (3, 4) the finger ends at (3.5, 2.5); invariant formatting keeps a decimal
        // point in the command text under any culture.
        string to = System.FormattableString.Invariant($"{x + 0.5f} {y - 1.5f}");
        Run("touch began 8 -8", "touch stationary 8 -8", "touch moved " + to, "touch ended " + to);
    }

    [Fact]
    public void PanelFiguresAreCopiedPlacedMovedDroppedAndThePanelSwipes()
    {
        Open("LevelBuilder");
        Assert.Equal(100, Find("GameField").transform.childCount);
        Assert.Equal(0, Filled());

        PlaceFigureOne(3, 4);
        Assert.Contains("[sound] HoldFigure", Printed());
        Assert.Equal(12, Find("FiguresPanel").transform.childCount);
        Assert.Equal(new Vector3(3, 4, -3), Find("FiguresOnField/0").transform.position);
        Assert.Equal(5, Filled());
        // The & gives 1 only when both cells are 1, so one assert checks two blocks of the figure.
        Assert.Equal(1, Fill()[3, 7] & Fill()[4, 4]);

        // Dragging the placed figure about three cells to the right frees [3, 7] and fills [6, 7]
        // and [7, 4].
        Drag(3, 4, 6.5f, 2.5f);
        Assert.Contains("[sound] RemoveFigure", Printed());
        Assert.Equal(0, Fill()[3, 7]);
        Assert.Equal(1, Fill()[6, 7] & Fill()[7, 4]);

        // (30, 30) lies off the field, so the copy is refused and is gone within 0.1 s, leaving
        // only the first figure.
        PlaceFigureOne(30, 30);
        Assert.Contains("[sound] WrongPlace", Printed());
        Run("wait 0.1");
        Assert.Equal(1, Find("FiguresOnField").transform.childCount);

        // A 30-unit swipe left moves the panel to -30, but a 220-unit one stops at -80.
        Drag(20, -8, -10, -8);
        Assert.Equal(-30, Find("FiguresPanel").transform.position.x);
        Drag(20, -8, -200, -8);
        Assert.Equal(-80, Find("FiguresPanel").transform.position.x);
    }

    [Fact]
    public void ClearEmptiesTheField()
    {
        Open("LevelBuilder");
        PlaceFigureOne(3, 4);
        Run("click Canvas/Clear");
        Assert.Contains("[sound] ClearLevel", Printed());
        Assert.Equal(0, Find("FiguresOnField").transform.childCount);
        Assert.Equal(0, Filled());
        PlaceFigureOne(3, 4);
        Assert.Equal(5, Filled());
    }

    [Fact]
    public void ANamedLevelIsSavedInTheLevelFormat()
    {
        Open("LevelBuilder");
        // Twelve typed letters are cut to ten, and an empty name shows the placeholder Level name.
        Run("type Canvas/NameInput abcdefghijkl");
        Assert.Equal("abcdefghij", TextAt("Canvas/LevelName"));
        Run("type Canvas/NameInput");
        Assert.Equal("Level name", TextAt("Canvas/LevelName"));

        PlaceFigureOne(0, 0);
        Run("type Canvas/NameInput Mine", "click Canvas/Save");
        Assert.NotNull(Find("MessageLevelSaved"));
        Assert.Contains("[sound] MessageSound", Printed());
        // Ten rows of ten cells, with 0 for a placed block and 1 elsewhere, so figure one at (0,
        // 0) gives five zeros; two lines holding 1 follow.
        Assert.Equal("0011111111\n0111111111\n0111111111\n0111111111\n" + string.Concat(System.Linq.Enumerable.Repeat("1111111111\n", 6)) + "1\n1\n",
            File.ReadAllText(SavedLevel("Mine")));
    }

    [Fact]
    public void SavingRefusesAnEmptyFieldAnEmptyNameANameInUseAndTooManyLevels()
    {
        Open("LevelBuilder");
        Run("type Canvas/NameInput Mine", "click Canvas/Save");
        Assert.NotNull(Find("MessageFieldClear"));
        PlaceFigureOne(0, 0);
        Run("type Canvas/NameInput", "click Canvas/Save");
        Assert.NotNull(Find("MessageLevelNameIsClear"));
        File.WriteAllText(SavedLevel("Mine"), "old");
        Run("type Canvas/NameInput Mine", "click Canvas/Save");
        Assert.NotNull(Find("MessageLevelExist"));
        Assert.Equal("old", File.ReadAllText(SavedLevel("Mine")));
        // With Mine these make 100 files, which is enough to refuse a new save.
        for (int i = 1; i < 100; i++) File.WriteAllText(SavedLevel("L" + i), "");
        Run("type Canvas/NameInput New", "click Canvas/Save");
        Assert.NotNull(Find("MessageToManyLevel"));
        Assert.False(File.Exists(SavedLevel("New")));
        Assert.Null(Find("MessageLevelSaved"));
    }

    [Fact]
    public void TooManyLevelsAtStartLeadBackToTheMenuAsDoesBack()
    {
        for (int i = 0; i < 100; i++) File.WriteAllText(SavedLevel("L" + i), "");
        Open("LevelBuilder");
        Run("click MessageToManyLevel/Ok");
        Assert.Equal("MainMenu", Application.loadedLevelName);

        Open("LevelBuilder");
        Run("click Canvas/Back", "wait 0.5");
        Assert.Contains("[sound] BackButton", Printed());
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
