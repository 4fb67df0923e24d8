/*
 * Drives the menu scenes with scripted waits, clicks and key presses, then checks which scene is
 * loaded, which objects exist and which lines the engine printed. Each test opens a scene with
 * Open, feeds commands to Run, and reads results through Printed, TextAt and Find. Timings are
 * checked from both sides: a wait just short of a transition must leave the old scene loaded, and
 * a small extra wait must show the new one. Saved state such as PlayerPrefs values and saved level
 * files carries across Open and Restart within a test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashScreensGoOnToTheMainMenu()
    {
        Open("Splash");
        // The two splash scenes have different delays: Splash must switch between 1.9 and 2.1
        // seconds, SplashScene between 2.9 and 3.1.
        Run("wait 1.9");
        Assert.Equal("Splash", Application.loadedLevelName);
        Run("wait 0.2");
        Assert.Equal("MainMenu", Application.loadedLevelName);

        Open("SplashScene");
        Run("wait 2.9");
        Assert.Equal("SplashScene", Application.loadedLevelName);
        Run("wait 0.2");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void PackButtonOpensItsLevelListAfterTheAnimation()
    {
        Open("MainMenu");
        Run("click Canvas/Pack2");
        // Both the animation line and the sound line must already be printed right after the
        // click, before any wait.
        string printed = Printed();
        Assert.Contains("[animation] OpenLevelPack2", printed);
        Assert.Contains("[sound] OpenWorld2", printed);
        // The scene change must fall between 1.1 and 1.3 seconds, and the level list must show the
        // number of the pack that was clicked.
        Run("wait 1.1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Run("wait 0.2");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Assert.Equal("2", TextAt("Canvas/PackNumber"));
    }

    [Fact]
    public void OwnLevelButtonOpensOwnListOnlyWhenUnlockedAndCountsFiles()
    {
        // Two empty saved level files are enough to make the counter on the own-levels button read
        // 2, because their content is not checked.
        File.WriteAllText(SavedLevel("A"), "");
        File.WriteAllText(SavedLevel("B"), "");
        Open("MainMenu");
        Assert.Equal("2", TextAt("Canvas/OurLevels/OurLevelsButton/Count"));
        Run("click Canvas/OurLevels/OurLevelsButton", "wait 1.3");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Assert.NotNull(Find("Canvas/OurLevelGear"));
        Assert.Equal(0, StaticParams.SelectedPack);

        // With ConstructorOpen set to 0, the same button only shakes the share button, and the
        // menu stays loaded past the 1.3 seconds that were enough above.
        PlayerPrefs.SetInt("ConstructorOpen", 0);
        Open("MainMenu");
        // The output from opening the menu is read and dropped here, so the check below reads what
        // the click printed.
        Printed();
        Run("click Canvas/OurLevels/OurLevelsButton");
        Assert.Contains("[animation] ShakeShareButton", Printed());
        Run("wait 1.3");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void BuilderButtonOpensLevelBuilder()
    {
        Open("MainMenu");
        Run("click Canvas/Builder");
        Assert.Contains("[sound] OpenAnyLevel", Printed());
        // The builder loads between 0.4 and 0.6 seconds, which is sooner than a pack list.
        Run("wait 0.4");
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Run("wait 0.2");
        Assert.Equal("LevelBuilder", Application.loadedLevelName);
    }

    [Fact]
    public void SoundButtonSwitchesSoundKeptAcrossStarts()
    {
        Open("MainMenu");
        Run("click Canvas/Sound");
        Assert.Contains("[animation] SoundButtonDisable", Printed());
        // The switch is saved as SoundEnabled 0 and takes effect at once, so the pack and builder
        // clicks print no sound line.
        Assert.Equal(0, PlayerPrefs.GetInt("SoundEnabled"));
        Run("click Canvas/Pack1", "click Canvas/Builder");
        Assert.DoesNotContain("[sound]", Printed());

        // After a restart, the menu opens in its disabled look, so the saved setting is read back.
        // A second click brings back both the enabled look and the builder's sound.
        Restart();
        Open("MainMenu");
        Assert.Contains("[animation] SoundButtonDisable", Printed());
        Run("click Canvas/Sound");
        Assert.Contains("[animation] SoundButtonEnable", Printed());
        Run("click Canvas/Builder");
        Assert.Contains("[sound] OpenAnyLevel", Printed());
    }

    [Fact]
    public void BackKeyOpensExitDialogThatClosesOrQuits()
    {
        Open("MainMenu");
        Run("key Escape");
        Assert.Contains("[sound] BackButton", Printed());
        // The dialog appears between 0.4 and 0.5 seconds after the back key, and a second back key
        // removes it within 0.2 seconds.
        Run("wait 0.4");
        Assert.Null(Find("ExitMessage"));
        Run("wait 0.1");
        Assert.NotNull(Find("ExitMessage"));
        Assert.Contains("[animation] ShowExitMessage", Printed());
        Run("key Escape", "wait 0.2");
        Assert.Null(Find("ExitMessage"));

        // After No, the dialog stays for at least 0.6 seconds and is gone by 0.7.
        Run("key Escape", "wait 0.5", "click ExitMessage/No", "wait 0.6");
        Assert.NotNull(Find("ExitMessage"));
        Run("wait 0.1");
        Assert.Null(Find("ExitMessage"));

        // After Yes, a quit line is printed and the engine's quit flag is set within 0.5 seconds.
        Run("key Escape", "wait 0.5", "click ExitMessage/Yes", "wait 0.5");
        Assert.Contains("[quit]", Printed());
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void RatePromptShowsOnStartsThreeAndSixteenAndOpensTheStorePage()
    {
        var shown = new List<int>();
        // Each pass opens the menu once. Over twenty openings, the prompt must appear exactly on
        // the third and the sixteenth, and each time its Rate button must print a store link.
        for (int start = 1; start <= 20; start++)
        {
            Open("MainMenu");
            if (Find("LikeMessage") == null) continue;
            shown.Add(start);
            Run("click LikeMessage/Rate");
            Assert.Contains("[url] market://details?id=", Printed());
        }
        Assert.Equal(new[] { 3, 16 }, shown);
    }

    [Fact]
    public void OurGameShowsAnIconAndOpensItsPageAndPublisherPage()
    {
        Open("MainMenu");
        OurGameLink link = Find("Canvas/OurGame").GetComponent<OurGameLink>();
        // The shown icon is found by where its sprite sits in IconSprites, which must be index 0
        // to 2. The same index picks the LinksAndroid entry that the link must carry.
        int game = Array.IndexOf(link.IconSprites, link.GetComponent<Image>().sprite);
        Assert.InRange(game, 0, 2);
        Run("click Canvas/OurGame");
        // The trailing newline makes the id match in full, so a longer id that starts the same way
        // would not pass.
        Assert.Contains("[url] market://details?id=" + link.LinksAndroid[game] + Environment.NewLine, Printed());
        Run("click Canvas/OurGames");
        Assert.Contains("[url] market://search?q=pub:", Printed());
    }

    [Fact]
    public void BannerShowsInMenuAndIsDestroyedOnLeaving()
    {
        // The same banner id must be shown when the menu opens and destroyed when another scene is
        // opened.
        const string id = "ca-app-pub-3940256099942544/6300978111";
        Open("MainMenu");
        Assert.Contains("[ad] show " + id, Printed());
        Open("Splash");
        Assert.Contains("[ad] destroy " + id, Printed());
    }
}
