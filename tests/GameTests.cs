/*
 * Plays the game scene through text commands: opening a level from the list, placing, refusing and
 * lifting figures, the win message and its buttons, stored progress, the clock, the exit dialog
 * and help, and a level made in the builder. FillAll skips dragging by writing 1 into every cell
 * of the matrix from Fill and then asking GameFieldControl to check for the win. At reads world
 * positions.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    private static int[,] Fill()
    {
        return Find("GameField").GetComponent<GameFieldControl>().GameFieldFillMatrix;
    }

    /// <summary>Fills every cell and lets the field check for the win, as the last placed figure does.</summary>
    private static void FillAll()
    {
        int[,] fill = Fill();
        // Closed cells are set too, so the check sees all 10 by 10 cells filled.
        for (int x = 0; x < 10; x++) for (int y = 0; y < 10; y++) fill[x, y] = 1;
        Find("GameField").GetComponent<GameFieldControl>().CheckLevelComplete();
    }

    private static Vector3 At(string path)
    {
        return Find(path).transform.position;
    }

    private void OpenLevelOne()
    {
        StaticParams.LevelNumber = 1;
        Open("Game");
    }

    [Fact]
    public void OpeningALevelShowsItsFieldFiguresAndNumber()
    {
        Open("SelectLevel");
        Run("click ButtonsContainer/0/Button", "wait 0.7");
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Contains("[sound] OpenAnyLevel", Printed());
        Run("wait 0.1");
        Assert.Contains("[sound] StartNewGame", Printed());
        Assert.Equal("1", TextAt("Canvas/LevelNumber"));
        // Line y, character x of the level file gives cell (x, y): 0 shows GroundBlock, and any
        // other character shows GroundBlockClosed.
        string[] rows = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources/Levels/Pack1/1.txt"));
        for (int x = 0; x < 10; x++)
        {
            for (int y = 0; y < 10; y++)
            {
                string sprite = Find("GameField/x_" + x + "_y_" + y).GetComponent<SpriteRenderer>().sprite.name;
                Assert.Equal(rows[y][x] == '0' ? "GroundBlock" : "GroundBlockClosed", sprite);
            }
        }
        // rows[11] and rows[12] name the two figures, which wait at (12, 5) and (18, 5) at depth
        // -5.
        Assert.Equal(new Vector3(12, 5, -5), At("Figure" + rows[11] + "(Clone)"));
        Assert.Equal(new Vector3(18, 5, -5), At("Figure" + rows[12] + "(Clone)"));
    }

    [Fact]
    public void FiguresSnapOntoFreeCellsGoHomeFromAWrongPlaceAndLeaveOnATap()
    {
        OpenLevelOne();
        // A drop at (3.3, 3.6) snaps the figure to (3, 5) at depth -3.
        Drag(12, 5, 3.3f, 3.6f);
        Assert.Equal(new Vector3(3, 5, -3), At("FiguresOnField/Figure"));
        Assert.Equal(1, Fill()[3, 8] & Fill()[4, 5]);
        Assert.Contains("[sound] HoldFigure", Printed());
        Assert.Null(Find("WinMessage"));

        // The second figure dropped at (4, 3) is refused and is back at its start (18, 5, -5) a
        // second later.
        Drag(18, 5, 4, 3);
        Assert.Contains("[sound] WrongPlace", Printed());
        Run("wait 1");
        Assert.Equal(new Vector3(18, 5, -5), At("Figure7(Clone)/Figure"));

        // A tap on the placed figure lifts it: its cells empty, and within a second it is back at
        // (12, 5).
        Run("touch began 3 6");
        Assert.Contains("[sound] PlaceFigure0", Printed());
        Assert.Equal(0, Fill()[3, 8] | Fill()[4, 5]);
        Run("wait 1");
        Assert.Equal(new Vector3(12, 5, -5), At("Figure1(Clone)/Figure"));
        Drag(12, 5, 3.5f, 3.5f);
        Assert.Contains("[sound] PlaceFigure1", Printed());
    }

    [Fact]
    public void AFigureOffTheFieldIsRefused()
    {
        OpenLevelOne();
        Drag(12, 5, 9.5f, 3.5f);
        Assert.Contains("[sound] WrongPlace", Printed());
        Assert.Equal(0, Find("FiguresOnField").transform.childCount);
    }

    [Fact]
    public void FillingEveryOpenCellWinsAndOffersNextReplayAndList()
    {
        OpenLevelOne();
        // 65 seconds pass before the two placing drags, so the win shows 01:05.
        Run("wait 65");
        Drag(12, 5, 3.5f, 3.5f);
        Drag(18, 5, 4, 1);
        Assert.NotNull(Find("WinMessage"));
        string printed = Printed();
        Assert.Contains("[sound] LevelWinSound", printed);
        Assert.Contains("[ad] show interstitial ca-app-pub-3940256099942544/1033173712", printed);
        Assert.Contains(TextAt("WinMessage/WinText"), new[] { "Well done!", "Great!", "Excellent!", "Brilliant!", "Perfect!" });
        Assert.Equal("01:05", TextAt("WinMessage/Time"));
        // Winning level 1 stores 1 as pack 1's progress.
        Assert.Equal(1, PlayerPrefs.GetInt("CompletedLevelNumber1"));

        // Next loads level 2; after FillAll, Replay reloads it without the win message, and List
        // returns to the level list.
        Run("click WinMessage/Next", "wait 0.1");
        Assert.Equal("2", TextAt("Canvas/LevelNumber"));
        FillAll();
        Run("click WinMessage/Replay", "wait 0.1");
        Assert.Equal("2", TextAt("Canvas/LevelNumber"));
        Assert.Null(Find("WinMessage"));
        FillAll();
        Run("click WinMessage/List");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
    }

    [Fact]
    public void ProgressOnlyRisesAndLevelHundredCompletesThePack()
    {
        // Level 100 ends the pack: the text reads Pack complete! and Next can't be pressed.
        StaticParams.LevelNumber = 100;
        Open("Game");
        FillAll();
        Assert.Equal("Pack complete!", TextAt("WinMessage/WinText"));
        Assert.False(Find("WinMessage/Next").GetComponent<Button>().interactable);
        Assert.Equal(100, PlayerPrefs.GetInt("CompletedLevelNumber1"));

        // Winning level 5 afterwards enables Next but keeps the stored 100, so a lower level does
        // not lower progress.
        StaticParams.LevelNumber = 5;
        Open("Game");
        FillAll();
        Assert.True(Find("WinMessage/Next").GetComponent<Button>().interactable);
        Assert.Equal(100, PlayerPrefs.GetInt("CompletedLevelNumber1"));
    }

    [Fact]
    public void TheClockCountsPastAnHour()
    {
        OpenLevelOne();
        // 3601 s is 60 min 1 s, and the clock shows 00:01, so 60 minutes wrap to 00 and no hours
        // are shown.
        Run("wait 3601");
        Assert.Equal("00:01", TextAt("Canvas/Time"));
    }

    [Fact]
    public void BackOpensTheExitDialogButNotOverTheWinAndHelpToggles()
    {
        OpenLevelOne();
        // Escape opens the exit dialog after 0.5 s, as Back does; No closes it, and Yes leaves for
        // SelectLevel.
        Run("key Escape", "wait 0.5");
        Assert.NotNull(Find("ExitMessage"));
        Assert.Contains("[sound] BackButton", Printed());
        Run("click ExitMessage/No", "wait 0.7");
        Assert.Null(Find("ExitMessage"));
        Run("click Canvas/Back", "wait 0.5", "click ExitMessage/Yes", "wait 0.5");
        Assert.Equal("SelectLevel", Application.loadedLevelName);

        OpenLevelOne();
        FillAll();
        // With the win message up, neither Escape nor Back opens the dialog.
        Run("key Escape", "click Canvas/Back", "wait 0.6");
        Assert.Null(Find("ExitMessage"));

        Run("click Canvas/Help/HelpButton");
        Assert.Contains("[animation] ShowHelp", Printed());
        Run("click Canvas/Help/HelpButton");
        Assert.Contains("[sound] HideHelp", Printed());
    }

    [Fact]
    public void ALevelSavedByTheBuilderPlays()
    {
        Open("LevelBuilder");
        // A figure dragged from the builder's panel at (0, -8) and saved as Mine becomes the only
        // own level, since the data folder starts empty.
        Run("touch began 0 -8", "touch stationary 0 -8", "touch moved 2 1", "touch ended 2 1", "type Canvas/NameInput Mine", "click Canvas/Save");
        Open("MainMenu");
        Run("click Canvas/OurLevels/OurLevelsButton", "wait 1.2", "click ButtonsContainer/0/Button", "wait 0.8");
        Assert.Equal("Game", Application.loadedLevelName);
        // In the saved level cell (2, 6) is open and (2, 7) is closed, and a single drag of its
        // figure to (2, 1) wins.
        Assert.Equal("GroundBlock", Find("GameField/x_2_y_6").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("GroundBlockClosed", Find("GameField/x_2_y_7").GetComponent<SpriteRenderer>().sprite.name);
        Drag(12, 5, 2, 1);
        Assert.NotNull(Find("WinMessage"));
    }
}
