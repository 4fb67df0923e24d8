/*
 * Checks the level list scene: pack buttons shaped by stored progress, the scroll position kept
 * per pack, the list of own levels read from the data folder with its delete dialog, switching
 * packs, and going back. Buttons gives the container with one child per level. Each test reads
 * button text, color and state through Find and TextAt.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelListTests : GameTest
{
    private static Transform Buttons
    {
        get { return Find("ButtonsContainer").transform; }
    }

    [Fact]
    public void PackListShowsDoneOpenAndLockedLevelsByProgress()
    {
        // Progress 3 means levels 1 to 3 are done, level 4 is open and levels 5 to 100 are locked;
        // button i stands for level i + 1.
        PlayerPrefs.SetInt("CompletedLevelNumber1", 3);
        Open("SelectLevel");
        LoadLevelList list = Find("Scripts").GetComponent<LoadLevelList>();
        Assert.Equal(100, Buttons.childCount);
        for (int i = 0; i < 100; i++)
        {
            GameObject button = Find("ButtonsContainer/" + i + "/Button");
            Assert.Equal("Level " + (i + 1), TextAt("ButtonsContainer/" + i + "/Button/Text"));
            Assert.Equal(i < 3, button.transform.Find("Check").gameObject.activeSelf);
            Assert.Equal(i < 4, button.GetComponent<Button>().enabled);
            // Done levels get the completed color, the next open level gets the enabled color, and
            // the rest get the disabled color.
            Color color = i < 3 ? list.Pack1CompletedLevel : i == 3 ? list.Pack1EnabledLevel : list.Pack1DisabledLevel;
            Assert.Equal(color, button.GetComponent<Image>().color);
        }
        Assert.Equal("1", TextAt("Canvas/PackNumber"));
        Assert.Equal(list.Pack1CompletedLevel, Find("Canvas/PackNumber").GetComponent<Text>().color);

        // Level 5 is locked, so its click leaves the scene as it is; level 4 loads Game between
        // 0.6 and 0.8 s later and sets LevelNumber to 4.
        Run("click ButtonsContainer/4/Button", "wait 1");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Run("click ButtonsContainer/3/Button", "wait 0.6");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Run("wait 0.2");
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Equal(4, StaticParams.LevelNumber);
    }

    [Fact]
    public void ListJumpsToNewLevelElseRestoresSavedPosition()
    {
        StaticParams.LevelNumber = 30;
        Open("SelectLevel");
        RectTransform content = Find("Canvas/ScrollingContent").GetComponent<RectTransform>();
        // Level 30 puts the content at -6874 + 0.30 times 13748 = -2749.6, and that value is
        // stored for pack 1.
        Assert.Equal(-6874 + 0.30f * 13748, content.localPosition.y, 0.01f);
        Assert.Equal(-6874 + 0.30f * 13748, PlayerPrefs.GetFloat("PositionForPack1"), 0.01f);

        // A position set by hand is saved on leaving, and with LevelNumber 1 the list restores
        // 1234 instead of jumping.
        content.localPosition = new Vector3(0, 1234, 0);
        Open("MainMenu");
        Assert.Equal(1234, PlayerPrefs.GetFloat("PositionForPack1"));
        StaticParams.LevelNumber = 1;
        Open("SelectLevel");
        Assert.Equal(1234, Find("Canvas/ScrollingContent").GetComponent<RectTransform>().localPosition.y);
    }

    [Fact]
    public void OwnListHasAButtonPerFileAndDeletesThroughDialog()
    {
        File.WriteAllText(SavedLevel("A"), "");
        File.WriteAllText(SavedLevel("B"), "");
        StaticParams.CurrentLevelListType = LevelListType.OwnLevels;
        StaticParams.SelectedPack = 0;
        Open("SelectLevel");
        // File order in the folder is not fixed, so the names are sorted before comparing.
        Assert.Equal(new[] { "A", "B" }, new[] { 0, 1 }.Select(i => TextAt("ButtonsContainer/" + i + "/Button/Text")).OrderBy(t => t));
        Assert.Equal(2, Buttons.childCount);
        Assert.True(Find("ButtonsContainer/0/Button/Delete").activeSelf);
        Assert.True(Find("ButtonsContainer/1/Button/Delete").activeSelf);
        // Own levels hide the pack number and show the gear instead.
        Assert.False(Find("Canvas/PackNumber").activeSelf);
        Assert.True(Find("Canvas/OurLevelGear").activeSelf);

        Run("click ButtonsContainer/0/Button/Delete");
        Assert.NotNull(Find("DeleteMessage"));
        Run("click DeleteMessage/No");
        Assert.Null(Find("DeleteMessage"));

        // The name is read first because either file may be button 0; Yes deletes the file at
        // once, and the button is gone within 0.4 s.
        string deleted = TextAt("ButtonsContainer/0/Button/Text");
        Run("click ButtonsContainer/0/Button/Delete", "click DeleteMessage/Yes");
        Assert.False(File.Exists(SavedLevel(deleted)));
        Assert.Single(Directory.GetFiles(Application.persistentDataPath));
        Run("wait 0.4");
        Assert.Equal(1, Buttons.childCount);
    }

    [Fact]
    public void ListSwitchesPackOpensOwnLevelsAndGoesBack()
    {
        Open("SelectLevel");
        Printed();
        Run("click Canvas/Pack3");
        Assert.Contains("[animation] HideLevelSelect", Printed());
        // Pack 3's number appears only between 0.3 and 0.4 s after the click, behind the hide
        // animation.
        Run("wait 0.3");
        Assert.Equal("1", TextAt("Canvas/PackNumber"));
        Run("wait 0.1");
        Assert.Equal("3", TextAt("Canvas/PackNumber"));
        Assert.Contains("[animation] ShowLevelSelect", Printed());

        Run("click Canvas/OwnLevels", "wait 0.4");
        Assert.True(Find("Canvas/OurLevelGear").activeSelf);
        Assert.Equal(LevelListType.OwnLevels, StaticParams.CurrentLevelListType);

        // Back plays its sound at once, and the menu loads between 0.6 and 0.7 s later.
        Run("click Canvas/Back");
        Assert.Contains("[sound] BackButton", Printed());
        Run("wait 0.6");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Run("wait 0.1");
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
