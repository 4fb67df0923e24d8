// The host's part: one builder per scene, in build order. Each makes only the objects, components
// and field values that the scripts look up or reference, and wires the UI buttons, as the scene
// files would.
using System;
using System.Collections.Generic;
using AdMobWrapper;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builders are handed to Engine by name in Register. Each one creates a fresh set of objects and
/// then fills in the script fields by hand, with the scripts as components and UI button listeners
/// wired with AddListener.
/// </summary>
public static class Scenes
{
    /// <summary>The twelve five-block figures, index 0..11: block x, y pairs.</summary>
    public static readonly int[][] Figures =
    {
        new[] { 0, 0, 0, 1, 0, 2, 0, 3, 0, 4 },
        new[] { 0, 0, 0, 1, 0, 2, 0, 3, 1, 0 },
        new[] { 0, 0, 0, 1, 0, 2, 1, 1, 1, 2 },
        new[] { 0, 0, 0, 1, 1, 1, 1, 2, 1, 3 },
        new[] { 0, 2, 1, 2, 2, 2, 1, 1, 1, 0 },
        new[] { 0, 0, 1, 0, 2, 0, 0, 1, 2, 1 },
        new[] { 0, 0, 1, 0, 2, 0, 0, 1, 0, 2 },
        new[] { 0, 0, 1, 0, 1, 1, 2, 1, 2, 2 },
        new[] { 1, 0, 0, 1, 1, 1, 2, 1, 1, 2 },
        new[] { 0, 1, 1, 1, 2, 1, 3, 1, 1, 0 },
        new[] { 0, 2, 1, 2, 1, 1, 1, 0, 2, 0 },
        new[] { 1, 0, 1, 1, 0, 1, 1, 2, 2, 2 },
    };

    /// <summary>Slot i of every "NFigure" place, outside the 10×10 field.</summary>
    public static Vector3 Slot(int i)
    {
        // Four slots fit in a row, 6 units apart, and each new row sits 6 lower. For example, i =
        // 5 gives (12 + 6·1, 5 − 6·1) = (18, −1), and i = 19 gives (30, −19).
        return new Vector3(12 + 6 * (i % 4), 5 - 6 * (i / 4), 0);
    }

    /// <summary>Panel figure i sits at this x inside the builder's panel.</summary>
    public static float PanelX(int i)
    {
        // Panel figures are 8 apart, the same as the width of each figure's box set in
        // LevelBuilder, so neighbouring boxes touch without overlapping. Figure 11 sits at x = 88.
        return 8 * i;
    }

    /// <summary>
    /// Set by the first Register call so that later calls add nothing twice.
    /// </summary>
    private static bool registered;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        // These names are the ones a command-line argument can pass to Engine.LoadScene.
        Engine.AddScene("PrivacyPolicy", PrivacyPolicy);
        Engine.AddScene("Splash", Splash);
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("SelectLevel", SelectLevel);
        Engine.AddScene("Game", Game);
        Engine.AddScene("LevelBuilder", LevelBuilder);
        Engine.AddScene("SplashScene", SplashScene);
        Engine.AddScene("TouchTest", TouchTest);
    }

    private static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        // The constructor adds each listed component type. SetParent with false keeps the local
        // values, so a child starts at its parent's origin rather than at the world origin.
        var o = new GameObject(name, components);
        if (parent != null) o.transform.SetParent(parent.transform, false);
        return o;
    }

    private static GameObject Make(string name, GameObject parent, Vector3 localPosition, params Type[] components)
    {
        GameObject o = Make(name, parent, components);
        // The position is set after parenting, so it is relative to the parent; for a root object
        // it is the world position.
        o.transform.localPosition = localPosition;
        return o;
    }

    private static AudioClip Clip(string name)
    {
        // Each call makes a new clip that only carries a name, so two fields given the same name
        // still hold different clips.
        return new AudioClip { name = name };
    }

    private static Text Label(string name, GameObject parent, string text)
    {
        Text label = Make(name, parent, typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    private static GameObject UIButton(string name, GameObject parent, params UnityAction[] calls)
    {
        GameObject o = Make(name, parent, typeof(RectTransform), typeof(Image), typeof(Button));
        // Listeners are added in the order given and run in that order on a click. For example,
        // Save runs nav.TapOkButton before save.SaveLevel.
        foreach (UnityAction call in calls) o.GetComponent<Button>().onClick.AddListener(call);
        return o;
    }

    private static GameObject Inactive(GameObject o)
    {
        // The object stays inactive until a script activates it; Show skips it and a click command
        // does not invoke its buttons.
        o.SetActive(false);
        return o;
    }

    private static void MainCamera()
    {
        // The camera stands at z −10, in front of objects built at z 0.
        Make("Main Camera", null, new Vector3(0, 0, -10), typeof(Camera));
    }

    private static GameObject Canvas()
    {
        return Make("Canvas", null, typeof(RectTransform), typeof(Animation));
    }

    /// <summary>A dialog with its scripts and sound, inactive until shown.</summary>
    private static GameObject Dialog(string name, GameObject parent, params Type[] components)
    {
        // The caller's types come first, followed by RectTransform and AudioSource, which every
        // dialog gets.
        var types = new List<Type>(components) { typeof(RectTransform), typeof(AudioSource) };
        return Inactive(Make(name, parent, types.ToArray()));
    }

    private static ExitMessage Exit(GameObject canvas, ExitMessage.ButtonActions yes, string yesScene)
    {
        // The same builder serves MainMenu and Game. The caller picks what Yes does and which
        // scene it opens, while No is always set to close the message.
        GameObject o = Dialog("ExitMessage", canvas, typeof(Animation), typeof(ExitMessage));
        ExitMessage exit = o.GetComponent<ExitMessage>();
        exit.YesAction = yes;
        exit.YesDestinationScene = yesScene;
        exit.NoAction = ExitMessage.ButtonActions.CloseMessage;
        exit.BackButton = Clip("BackButton");
        exit.OpenAnyLevel = Clip("OpenAnyLevel");
        // Each dialog button calls a method of the dialog's own ExitMessage.
        UIButton("Yes", o, exit.ClickYes);
        UIButton("No", o, exit.ClickNo);
        return exit;
    }

    private static GameObject Block(string name, GameObject parent, Vector3 position, string sprite)
    {
        // Every block gets its own BoxCollider and a new sprite named after the given string,
        // which is the name Show prints.
        GameObject o = Make(name, parent, position, typeof(BoxCollider), typeof(SpriteRenderer));
        o.GetComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
        return o;
    }

    /// <summary>Ground block prefabs under an inactive holder; figures cast onto their layer.</summary>
    private static GameObject GroundBlock(GameObject prefabs, string name)
    {
        GameObject o = Block(name, prefabs, Vector3.zero, name);
        o.AddComponent<GroundBlockControl>();
        // The layer is looked up by the name GreyBlock instead of by number.
        o.layer = LayerMask.NameToLayer("GreyBlock");
        return o;
    }

    /// <summary>A figure root (its collider) with the child "Figure" holding the five blocks.</summary>
    private static GameObject Figure(string name, GameObject parent, Vector3 position, int index, out GameObject figure)
    {
        // The root holds the collider and the figure's place, while the blocks hang under the
        // child "Figure" so they can be moved apart from the root.
        GameObject root = Make(name, parent, position, typeof(BoxCollider));
        figure = Make("Figure", root);
        int[] cells = Figures[index];
        // The array is read as x, y pairs. Figures[1] gives blocks at (0,0), (0,1), (0,2), (0,3)
        // and (1,0): a column four high with one block to the right of its foot.
        for (int b = 0; b < cells.Length; b += 2)
        {
            GameObject block = Block("Block", figure, new Vector3(cells[b], cells[b + 1], 0), "FigureBlock");
            // Each block points back at its root, so a block can reach the figure it belongs to.
            block.AddComponent<FigureBlockControl>().HomeObject = root;
        }
        return root;
    }

    private static void PrivacyPolicy()
    {
        MainCamera();
        GameObject canvas = Canvas();
        GameObject pp = Make("PP", canvas, typeof(RectTransform));
        Label("Text", pp, "Privacy policy");
        GameObject scripts = Make("Scripts", null, typeof(isPrivacyPolicyAccepted), typeof(LoadGameAfterPP));
        LoadGameAfterPP load = scripts.GetComponent<LoadGameAfterPP>();
        GameObject link = UIButton("Link", pp);
        // OpenURL belongs to a component added to the link button itself; AddComponent runs inside
        // the argument, so the component exists before its method is wired.
        link.GetComponent<Button>().onClick.AddListener(link.AddComponent<OpenURLPPScript>().OpenURL);
        // The Okay button both calls load.Okay and is stored in load.ppB, so the loader holds the
        // same button that triggers it.
        load.ppB = UIButton("Okay", pp, load.Okay).GetComponent<Button>();
        // The consent check gets both the loader and the PP panel it shows or hides.
        scripts.GetComponent<isPrivacyPolicyAccepted>().loadGameAfterPP = load;
        scripts.GetComponent<isPrivacyPolicyAccepted>().PP = pp;
    }

    private static void Splash()
    {
        MainCamera();
        // Splash and GameLoad share one root object.
        Make("Splash", null, typeof(Splash), typeof(GameLoad));
        Label("Logo", Canvas(), "Splash");
    }

    private static void SplashScene()
    {
        MainCamera();
        Make("SplashScene", null, typeof(splashScene));
        Label("Logo", Canvas(), "SplashScene");
    }

    private static void TouchTest()
    {
        MainCamera();
        GameObject output = Make("Output", null, typeof(TextMesh));
        // The touch test writes to a separate TextMesh object.
        TouchTest test = Make("TouchTest", null, typeof(TouchTest)).GetComponent<TouchTest>();
        test.output = output.GetComponent<TextMesh>();
        test.SwapSensetivity = 0.5f;
    }

    private static void MainMenu()
    {
        MainCamera();
        GameObject canvas = Canvas();
        // Navigation, rating and sound all share this object and its single AudioSource.
        GameObject scripts = Make("Scripts", null, typeof(AudioSource), typeof(MainMenuNavigation), typeof(RateSystem), typeof(Sound));
        MainMenuNavigation nav = scripts.GetComponent<MainMenuNavigation>();
        nav.MainCanvas = canvas;
        nav.OpenWorld1 = Clip("OpenWorld1");
        nav.OpenWorld2 = Clip("OpenWorld2");
        nav.OpenWorld3 = Clip("OpenWorld3");
        nav.BackButton = Clip("BackButton");
        // The three pack buttons call separate methods of one navigation component.
        UIButton("Pack1", canvas, nav.OpenPack1);
        UIButton("Pack2", canvas, nav.OpenPack2);
        UIButton("Pack3", canvas, nav.OpenPack3);

        GameObject ourLevels = Make("OurLevels", canvas, typeof(RectTransform), typeof(Animation));
        GameObject ourButton = UIButton("OurLevelsButton", ourLevels);
        OurLevelButton our = ourButton.AddComponent<OurLevelButton>();
        // The button's listener is TryOpenOurLevelList on the component just added to that same
        // button.
        ourButton.GetComponent<Button>().onClick.AddListener(our.TryOpenOurLevelList);
        our.LevelCompleteGround = Make("Ground", ourButton, typeof(RectTransform), typeof(Image));
        our.OpenedColor = new Color(0.3f, 0.7f, 1f);
        our.CompleteLevelOpenedColor = new Color(0.2f, 0.5f, 0.9f);
        // The count label carries its own OwnLevelCount component.
        Label("Count", ourButton, "").gameObject.AddComponent<OwnLevelCount>();

        GameObject builder = UIButton("Builder", canvas);
        ShareButton share = builder.AddComponent<ShareButton>();
        builder.AddComponent<AudioSource>();
        builder.GetComponent<Button>().onClick.AddListener(share.TryOpenConstructor);
        share.OpenAnyLevel = Clip("OpenAnyLevel");
        share.OpenedText = Label("OpenedText", builder, "Level builder").gameObject;
        // Both share texts start inactive while OpenedText is active, so only the opened text
        // shows at first.
        share.ShareText1 = Inactive(Label("ShareText1", builder, "Share").gameObject);
        share.ShareText2 = Inactive(Label("ShareText2", builder, "to open").gameObject);

        GameObject sound = UIButton("Sound", canvas);
        SoundButton soundButton = sound.AddComponent<SoundButton>();
        soundButton.Canvas = canvas;
        sound.GetComponent<Button>().onClick.AddListener(soundButton.PushButton);

        UIButton("OurGames", canvas, nav.OpenOurGames);
        GameObject ourGame = UIButton("OurGame", canvas);
        OurGameLink link = ourGame.AddComponent<OurGameLink>();
        ourGame.GetComponent<Button>().onClick.AddListener(link.OpenLink);
        // The sprite and link arrays each have three entries, so index i of each refers to the
        // same game.
        link.IconSprites = new[] { new Sprite { name = "Game1Icon" }, new Sprite { name = "Game2Icon" }, new Sprite { name = "Game3Icon" } };
        link.LinksAndroid = new[] { "com.example.game1", "com.example.game2", "com.example.game3" };
        link.LinksIOS = new[] { "id0000000001", "id0000000002", "id0000000003" };

        // Here Yes exits the application, so no destination scene is given.
        nav.ExitMessage = Exit(canvas, ExitMessage.ButtonActions.ExitFromApplication, null).gameObject;

        GameObject like = Dialog("LikeMessage", canvas);
        RateSystem rate = scripts.GetComponent<RateSystem>();
        rate.LikeMessage = like;
        UIButton("Rate", like, rate.RateGame);
        // "Later" closes the dialog through a lambda that captures like, with no script involved.
        UIButton("Later", like, () => like.SetActive(false));

        // The banner object sits at the root, outside the canvas.
        Make("Banner", null, typeof(AdMobBanner));
    }

    private static void SelectLevel()
    {
        MainCamera();
        // This canvas also carries SelectLevelShowAnimation, which the shared Canvas builder does
        // not add.
        GameObject canvas = Make("Canvas", null, typeof(RectTransform), typeof(Animation), typeof(SelectLevelShowAnimation));
        GameObject scripts = Make("Scripts", null, typeof(AudioSource), typeof(SelectLevelNavigation), typeof(LoadLevelList));
        SelectLevelNavigation nav = scripts.GetComponent<SelectLevelNavigation>();
        nav.BackButton = Clip("BackButton");
        nav.Canvas = canvas;
        UIButton("Pack1", canvas, nav.OpenPack1);
        UIButton("Pack2", canvas, nav.OpenPack2);
        UIButton("Pack3", canvas, nav.OpenPack3);
        UIButton("OwnLevels", canvas, nav.OpenOurLevels);
        // The back button calls BackButtpn, spelled as in the navigation component.
        UIButton("Back", canvas, nav.BackButtpn);

        GameObject delete = Dialog("DeleteMessage", canvas, typeof(SelectLevelDeleteLevel));
        SelectLevelDeleteLevel deleteLevel = delete.GetComponent<SelectLevelDeleteLevel>();
        // The delete dialog reaches the list and navigation through the Scripts object.
        deleteLevel.Scripts = scripts;
        UIButton("Yes", delete, deleteLevel.DeleteLevel);
        UIButton("No", delete, deleteLevel.CloseMessage);
        nav.DeleteMessage = delete;

        LoadLevelList list = scripts.GetComponent<LoadLevelList>();
        list.PackNumber = Label("PackNumber", canvas, "").gameObject;
        list.OurLevelGear = Inactive(Make("OurLevelGear", canvas, typeof(RectTransform), typeof(Image), typeof(GearRotator)));
        list.ScrollingContent = Make("ScrollingContent", canvas, typeof(RectTransform), typeof(ScrollingContent));
        // The level buttons' container is nested inside the scrolling content.
        list.ButtonsContainer = Make("ButtonsContainer", list.ScrollingContent, typeof(RectTransform));
        list.ButtonHeight = 100;
        list.Pack1EnabledLevel = new Color(0.4f, 0.8f, 0.4f);
        list.Pack1DisabledLevel = new Color(0.6f, 0.6f, 0.6f);
        list.Pack1CompletedLevel = new Color(0.2f, 0.6f, 0.2f);
        list.Pack2EnabledLevel = new Color(0.4f, 0.6f, 0.9f);
        list.Pack2DisabledLevel = new Color(0.6f, 0.6f, 0.6f);
        list.Pack2CompletedLevel = new Color(0.2f, 0.4f, 0.8f);
        list.Pack3EnabledLevel = new Color(0.9f, 0.5f, 0.4f);
        list.Pack3DisabledLevel = new Color(0.6f, 0.6f, 0.6f);
        list.Pack3CompletedLevel = new Color(0.8f, 0.3f, 0.2f);
        // The own pack is given only an enabled colour.
        list.OwnPackEnabledLevel = new Color(0.9f, 0.8f, 0.3f);

        // The inactive holder keeps template objects out of the scene's active content; neither
        // Show nor click reaches them.
        GameObject prefabs = Inactive(Make("Prefabs", null));
        list.ButtonPrefab = Make("LevelButton", prefabs, typeof(RectTransform));
        GameObject button = UIButton("Button", list.ButtonPrefab);
        button.AddComponent<AudioSource>();
        // The template's inner button carries its sound, its SelectlevelButton and an OpenGame
        // listener.
        SelectlevelButton select = button.AddComponent<SelectlevelButton>();
        button.GetComponent<Button>().onClick.AddListener(select.OpenGame);
        select.OpenAnyLevel = Clip("OpenAnyLevel");
        select.ButtonText = Label("Text", button, "").gameObject;
        select.CheckIcon = Inactive(Make("Check", button, typeof(RectTransform), typeof(Image)));
        // The delete button starts hidden and calls select.DeleteLevel when pressed.
        select.DeleteButton = Inactive(UIButton("Delete", button, select.DeleteLevel));
    }

    private static void Game()
    {
        MainCamera();
        GameObject canvas = Canvas();
        GameObject prefabs = Inactive(Make("Prefabs", null));
        GameFieldControl field = Make("GameField", null, typeof(GameFieldControl)).GetComponent<GameFieldControl>();
        // The field script's GameField refers to its own object.
        field.GameField = field.gameObject;
        field.GroundBlock = GroundBlock(prefabs, "GroundBlock");
        field.GroundBlockClosed = GroundBlock(prefabs, "GroundBlockClosed");
        // FiguresOnField starts as an empty root.
        Make("FiguresOnField", null);

        FiguresSound sound = Make("FiguresSound", null, typeof(AudioSource), typeof(FiguresSound)).GetComponent<FiguresSound>();
        sound.HoldFigure = Clip("HoldFigure");
        sound.WrongPlace = Clip("WrongPlace");
        // 21 clips are made, named PlaceFigure0 to PlaceFigure20.
        sound.PlaceFigure = new AudioClip[21];
        for (int i = 0; i < sound.PlaceFigure.Length; i++) sound.PlaceFigure[i] = Clip("PlaceFigure" + i);

        GameObject places = Make("FigurePlaces", null);
        // Holders are named 1Figure to 20Figure, and holder n has n places at Slot(0) to
        // Slot(n−1). For example, 3Figure holds places at (12,5), (18,5) and (24,5), which makes
        // 210 places in all.
        for (int n = 1; n <= 20; n++)
        {
            GameObject place = Make(n + "Figure", places);
            for (int i = 0; i < n; i++) Make("Place", place, Slot(i));
        }

        GameObject scripts = Make("Scripts", null, typeof(AudioSource), typeof(FiguresOnLevelControl), typeof(GameNavigation), typeof(GameSounds));
        FiguresOnLevelControl figures = scripts.GetComponent<FiguresOnLevelControl>();
        figures.FigurePlaces = places;
        // Template i is named Figure i, uses Figures[i] and is stored at index i, so the index
        // ties all three together.
        figures.Figures = new GameObject[Figures.Length];
        for (int i = 0; i < Figures.Length; i++)
        {
            GameObject root = Figure("Figure" + i, prefabs, Vector3.zero, i, out GameObject figure);
            // FigureControl is given the child that holds the blocks, not the root.
            root.AddComponent<FigureControl>().Figure = figure;
            figures.Figures[i] = root;
        }
        scripts.GetComponent<GameSounds>().StartNewGame = Clip("StartNewGame");

        Label("LevelNumber", canvas, "").gameObject.AddComponent<LevelNumber>();
        Text time = Label("Time", canvas, "");
        time.gameObject.AddComponent<GameTime>();
        GameNavigation nav = scripts.GetComponent<GameNavigation>();
        nav.BackButton = Clip("BackButton");
        UIButton("Back", canvas, nav.ReturnBack);
        GameObject help = Make("Help", canvas, typeof(RectTransform), typeof(Animation));
        GameObject helpButton = UIButton("HelpButton", help);
        HelpButton helpScript = helpButton.AddComponent<HelpButton>();
        helpButton.AddComponent<AudioSource>();
        helpButton.GetComponent<Button>().onClick.AddListener(helpScript.SwitchHelpView);
        helpScript.ShowHelp = Clip("ShowHelp");
        helpScript.HideHelp = Clip("HideHelp");

        GameObject win = Dialog("WinMessage", canvas, typeof(Animation), typeof(WinMessage));
        WinMessage winMessage = win.GetComponent<WinMessage>();
        winMessage.LevelWinSound = Clip("LevelWinSound");
        // The win message reads the game time from the same label that GameTime updates.
        winMessage.GameTimeText = time.gameObject;
        winMessage.WinText = Label("WinText", win, "").gameObject;
        winMessage.MessageTimeText = Label("Time", win, "").gameObject;
        winMessage.NextLevel = UIButton("Next", win, winMessage.GoToNextLevel);
        UIButton("Replay", win, winMessage.ReloadLevel);
        UIButton("List", win, winMessage.GoToMainMenu);
        // The field and the navigation share one win dialog.
        field.WinMessage = win;
        nav.WinMessage = win;
        // In the game, Yes opens the SelectLevel scene.
        nav.ExitMessage = Exit(canvas, ExitMessage.ButtonActions.OpenScene, "SelectLevel").gameObject;
    }

    private static void LevelBuilder()
    {
        // The camera object is kept because the figure panel needs its Camera.
        GameObject camera = Make("Main Camera", null, new Vector3(0, 0, -10), typeof(Camera));
        GameObject canvas = Canvas();
        GameObject prefabs = Inactive(Make("Prefabs", null));
        GameObject container = Make("GameFieldContainer", null);
        LevelBuildField field = Make("GameField", container, typeof(LevelBuildField)).GetComponent<LevelBuildField>();
        field.GameField = field.gameObject;
        field.GroundBlock = GroundBlock(prefabs, "GroundBlock");
        field.GroundBlockClosed = GroundBlock(prefabs, "GroundBlockClosed");
        GameObject onField = Make("FiguresOnField", null);

        LevelBuilderFiguresSound sound = Make("FiguresSound", null, typeof(AudioSource), typeof(LevelBuilderFiguresSound)).GetComponent<LevelBuilderFiguresSound>();
        sound.PlaceFigure = Clip("PlaceFigure");
        sound.RemoveFigure = Clip("RemoveFigure");
        sound.HoldFigure = Clip("HoldFigure");
        sound.WrongPlace = Clip("WrongPlace");

        // The panel's box lies in front of its figures' boxes, and theirs in front of their blocks.
        GameObject panel = Make("FiguresPanel", null, new Vector3(0, -10, -6), typeof(BoxCollider), typeof(LevelBuildFiguresPanel));
        // The box is 200 wide, centred on the panel, and covers the local figure positions x 0 to
        // 88.
        panel.GetComponent<BoxCollider>().size = new Vector3(200, 10, 1);
        LevelBuildFiguresPanel panelScript = panel.GetComponent<LevelBuildFiguresPanel>();
        panelScript.camera = camera.GetComponent<Camera>();
        panelScript.LeftPanelPosition = new Vector3(0, -10, -6);
        // The left position equals the panel's starting position; the right one is 80 units
        // further left.
        panelScript.RightPanelPosition = new Vector3(-80, -10, -6);
        for (int i = 0; i < Figures.Length; i++)
        {
            // Roots are named "0" to "11". With the panel at z −6, a root lies at world z −4 and
            // its blocks at −3, because the figure child is moved to local z 1.
            GameObject root = Figure(i.ToString(), panel, new Vector3(PanelX(i), 0, 2), i, out GameObject figure);
            root.GetComponent<BoxCollider>().size = new Vector3(8, 10, 1);
            figure.transform.localPosition = new Vector3(0, 0, 1);
            LevelBuildFigureControl control = root.AddComponent<LevelBuildFigureControl>();
            control.Figure = figure;
            // Each panel figure gets its own Ground sprite object under its root.
            control.Ground = Make("Ground", root, typeof(SpriteRenderer));
            control.FigureContainer = panel;
            control.FiguresOnField = onField;
        }

        GameObject scripts = Make("Scripts", null, typeof(AudioSource), typeof(LevelBuildNavigation), typeof(LevelBuildClearLevl), typeof(LevelBuildSaveLevel), typeof(LevelBuildLevelCountChecker));
        LevelBuildNavigation nav = scripts.GetComponent<LevelBuildNavigation>();
        nav.BackButton = Clip("BackButton");
        nav.OkButton = Clip("OkButton");
        nav.ClearLevel = Clip("ClearLevel");
        LevelBuildClearLevl clear = scripts.GetComponent<LevelBuildClearLevl>();
        clear.FiguresOnField = onField;
        LevelBuildSaveLevel save = scripts.GetComponent<LevelBuildSaveLevel>();
        save.LevelBuildField = field.gameObject;
        save.FiguresOnField = onField;
        // The save script starts with an empty list of names.
        save.FiguresOnFieldNames = new List<string>();

        GameObject input = Make("NameInput", canvas, typeof(RectTransform), typeof(InputField));
        Text inputText = Label("Text", input, "");
        // One Text serves as the input's text component, as save.LevelNameObject and as
        // top.TextInField, so all three refer to the same label.
        input.GetComponent<InputField>().textComponent = inputText;
        save.LevelNameObject = inputText.gameObject;
        LevelNameOnTop top = Label("LevelName", canvas, "").gameObject.AddComponent<LevelNameOnTop>();
        top.gameObject.AddComponent<LevelBuildLevelName>();
        top.TextInField = inputText.gameObject;
        top.InputField = input;

        UIButton("Save", canvas, nav.TapOkButton, save.SaveLevel);
        // Clear runs the navigation sound, then clear.ClearLevel, then
        // field.ClearGameFieldFillMatrix, in that order.
        UIButton("Clear", canvas, nav.TapClearLevelButton, clear.ClearLevel, field.ClearGameFieldFillMatrix);
        UIButton("Back", canvas, nav.GoBack);
        save.MessageFieldClear = Message("MessageFieldClear", canvas, nav);
        save.MessageLevelNameIsClear = Message("MessageLevelNameIsClear", canvas, nav);
        save.MessageLevelExist = Message("MessageLevelExist", canvas, nav);
        save.MessageLevelSaved = Message("MessageLevelSaved", canvas, nav);
        GameObject tooMany = Dialog("MessageToManyLevel", canvas, typeof(LevelBuildPlayMessageSound));
        tooMany.GetComponent<LevelBuildPlayMessageSound>().MessageSound = Clip("MessageSound");
        // Unlike the other messages, this Ok calls GoToMainMenu instead of just closing; both the
        // saver and the count checker hold this same dialog.
        UIButton("Ok", tooMany, nav.TapOkButton, scripts.GetComponent<LevelBuildLevelCountChecker>().GoToMainMenu);
        save.MessageToManyLevel = tooMany;
        scripts.GetComponent<LevelBuildLevelCountChecker>().ToManyLevelMessage = tooMany;
    }

    private static GameObject Message(string name, GameObject canvas, LevelBuildNavigation nav)
    {
        GameObject message = Dialog(name, canvas, typeof(LevelBuildPlayMessageSound));
        message.GetComponent<LevelBuildPlayMessageSound>().MessageSound = Clip("MessageSound");
        // Each message's Ok closes only that message, through a lambda that captures it.
        UIButton("Ok", message, nav.TapOkButton, () => message.SetActive(false));
        return message;
    }
}
