// The scenes, as the engine's scene files would hold them: objects built from the project's
// classes and wired as the scripts expect. Art is named blank sprites.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Load, which has already destroyed everything not kept by
/// DontDestroyOnLoad. Scripts added here are only woken after the builder returns, so every field
/// assigned below is set before Awake or OnEnable runs.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // These names must match the strings the scripts pass to LoadScene; any other name is
        // reported as unloadable.
        SceneManager.AddScene("Splash", () => Make("Splash").AddComponent<SplashScreen>());
        SceneManager.AddScene("Menu", Menu);
        SceneManager.AddScene("Levels", Levels);
        SceneManager.AddScene("Game", Game);
    }

    static void Menu()
    {
        // Every builder makes its own camera, because the previous scene's camera is destroyed on
        // load.
        MainCamera();
        Make("MusicManager").AddComponent<MusicMangerSingletone>();
        // One object carries both the PopapManager and the PopapSettings, and they share the same
        // inactive background as their blocker.
        PopapManager pm = Popups(out PopapSettings ps);
        ButtonsUI ui = Make("UI").AddComponent<ButtonsUI>();
        qiut q = ui.gameObject.AddComponent<qiut>();
        // The settings window is built inactive by Popup and only appears when pm opens it.
        GameObject settings = Popup("SettingsWindow");
        // The one-player way goes against the bot, the two-player way doesn't.
        Localise(MakeButton("OnePlayer", null, () => { Settings.vsBot = true; ui.Load_Level("Levels"); }), Places.One_player);
        Localise(MakeButton("TwoPlayers", null, () => { Settings.vsBot = false; ui.Load_Level("Game"); }), Places.Two_players);
        Localise(MakeButton("Settings", null, () => pm.OpenPopap(settings)), Places.Settings);
        // This button and Quit have no Localise call, so they get no LanguageManager and keep only
        // their Image.
        MakeButton("FullVersion", null, ui.GetFullVersion);
        Localise(MakeButton("Exit", null, () => ui.Load_Level("Quit")), Places.Exit);
        MakeButton("Quit", null, q.qiutGame);
        GameObject logo = Make("Logo");
        logo.AddComponent<Image>();
        // isButton is false for the logo, so the script gets only the up sprites, one per
        // Language.
        LanguageManagerTexture texture = logo.AddComponent<LanguageManagerTexture>();
        texture.isButton = false;
        texture.up = PerLanguage("Logo");
        GameObject title = Make("Title");
        title.AddComponent<Image>();
        SpriteLocalization localization = title.AddComponent<SpriteLocalization>();
        localization.sprites = PerLanguage("Title");
        // The title has no pressed state, so it gets an empty array rather than null.
        localization.downSprites = new Sprite[0];

        GameObject exitQuery = Popup("ExitQuery");
        // The question is the only localised element built on a TextMesh rather than a UI Text,
        // which is why it uses the three-argument overload with ui false.
        Localise(Make("Question", exitQuery), Places.ExitQuery, false);
        Localise(MakeButton("Yes", exitQuery, ps.QuitGame), Places.Yes);
        Button no = MakeButton("No", exitQuery);
        Localise(no, Places.No);
        // No is built without a listener; it serves only as the close button of the popup.
        exitQuery.GetComponent<PopapObject>().closeBtn = no;
        ps.windowEsc = exitQuery;

        // The button order fixes the value passed to the setter: Easy gives 0, Medium 1 and Hard
        // 2, and likewise for Table and Speed.
        Toggles(settings, "Difficult", ui.SetDifficult, "Easy", "Medium", "Hard");
        Toggles(settings, "Table", ui.SetTable, "Hockey", "Football", "Cosmos");
        Toggles(settings, "Speed", ui.SetSpeed, "Slow", "Normal", "Fast");
        // Vibro's index is turned into a bool: button 0, VibroOn, gives true.
        Toggles(settings, "Vibro", i => ui.SetVibro(i == 0), "VibroOn", "VibroOff");
    }

    static void Levels()
    {
        MainCamera();
        Popups(out PopapSettings ps);
        ButtonsUI ui = Make("UI").AddComponent<ButtonsUI>();
        GameObject difficulty = Make("Difficulty");
        Slider slider = difficulty.AddComponent<Slider>();
        // With maxValue 2 the slider spans 0 to 2, and ds.UpdateValue receives each new value
        // through onValueChanged.
        slider.maxValue = 2;
        DifficultSlider ds = difficulty.AddComponent<DifficultSlider>();
        // The fill image sits on a child object of the slider, and DifficultSlider is handed it
        // directly.
        ds.fill = Make("Fill", difficulty).AddComponent<Image>();
        slider.onValueChanged.AddListener(ds.UpdateValue);
        Localise(MakeButton("Start", null, () => ui.Load_Level("Game")), Places.Start);
    }

    static void Game()
    {
        MainCamera();
        Make("GameScene").AddComponent<GameScene>();
        Score score = Make("Score").AddComponent<Score>();
        score.topTextMesh = Make("TopScore").AddComponent<Text>();
        score.botTextMesh = Make("BotScore").AddComponent<Text>();
        GameObject background = Make("Background");
        // The background is stretched vertically by 1.2 while keeping its width.
        background.transform.localScale = new Vector3(1, 1.2f, 1);
        background.AddComponent<SpriteRenderer>();
        // One sprite per Settings.Table name, in enum order, each called "Table" plus that name,
        // so SpriteChange can index them by the table setting.
        background.AddComponent<SpriteChange>().sprites = Enum.GetNames(typeof(Settings.Table)).Select(t => new Sprite("Table" + t)).ToArray();
        RectTransform canvas = Make("Canvas").AddComponent<RectTransform>();
        // The canvas rect is the screen size, which each half's FieldResize reads through rt.
        canvas.rect = new Rect { width = Screen.width, height = Screen.height };

        // The table: two halves of 8 by 8 around the centre line, side walls, goals at the ends.
        GameObject table = Make("Table");
        // Each half is an 8-tall trigger centred at y = 4 or -4, so the top covers 0 to 8 and the
        // bottom -8 to 0.
        GameObject topHalf = Half("TopHalf", table, 4, canvas);
        GameObject bottomHalf = Half("BottomHalf", table, -4, canvas);
        // Paddles start at y = 6 and -6, inside their own halves, and each CoverMouse is given its
        // half as content.
        PauseObjects topClub = Paddle("TopPaddle", table, topHalf, true);
        PauseObjects botClub = Paddle("BottomPaddle", table, bottomHalf, false);
        // The puck starts at the centre with radius 0.3, smaller than a paddle's 0.5.
        GameObject puck = Body("Puck", table, 0, 0.3f);
        puck.AddComponent<Puck>();
        PauseObjects puckPause = puck.AddComponent<PauseObjects>();
        GameObject shadow = Make("Shadow", puck);
        shadow.AddComponent<SpriteRenderer>().sprite = new Sprite("Shadow");
        shadow.AddComponent<ShadowBeautiful>();
        // Walls 1 wide, centred at x = 4.5 and -4.5, have inner faces at 4 and -4. Their height of
        // 20 more than covers the table.
        Make("LeftWall", table, -4.5f).AddComponent<BoxCollider2D>().size = new Vector2(1, 20);
        Make("RightWall", table, 4.5f).AddComponent<BoxCollider2D>().size = new Vector2(1, 20);

        PopapManager pm = Popups(out PopapSettings ps);
        ButtonsUI ui = Make("UI").AddComponent<ButtonsUI>();
        // GOAL starts inactive. GoalShow gets the pop-up background as its blocker, the same
        // object the pop-up manager uses.
        GameObject goal = Make("GOAL", null, 0, 0, false);
        goal.AddComponent<SpriteRenderer>().sprite = new Sprite("Goal");
        goal.AddComponent<Animation>();
        goal.AddComponent<GoalShow>().blocker = pm.background;

        GameObject pauseWindow = Popup("PauseWindow");
        GameObject pauseButton = Make("PauseButton");
        pauseButton.AddComponent<SpriteRenderer>();
        // The pause button is a sprite Buttons rather than a UI Button, so Host's tap reaches it
        // through OnMouseDown and OnMouseUp.
        pauseButton.AddComponent<Buttons>().onClick.AddListener(() => pm.OpenPopap(pauseWindow));
        PauseButton sprites = pauseButton.AddComponent<PauseButton>();
        sprites.airUp = new Sprite("AirPauseUp");
        sprites.airDown = new Sprite("AirPauseDown");
        sprites.notAirUp = new Sprite("PauseUp");
        sprites.notAirDown = new Sprite("PauseDown");

        Make("CurrentScore", pauseWindow).AddComponent<Text>().gameObject.AddComponent<CurrentScore>();
        GameObject maxScore = Make("MaxScore", pauseWindow);
        maxScore.AddComponent<Text>();
        MaxScoreSettings ms = maxScore.AddComponent<MaxScoreSettings>();
        MakeButton("Plus", pauseWindow, ms.IncScore);
        MakeButton("Minus", pauseWindow, ms.DecScore);
        VibroSettings vibro = pauseWindow.AddComponent<VibroSettings>();
        // The lambdas read vibro when clicked, by which time vibro is assigned, so the buttons can
        // be stored on the object they call.
        vibro.ON = MakeButton("ON", pauseWindow, () => vibro.SetValue(true));
        vibro.OFF = MakeButton("OFF", pauseWindow, () => vibro.SetValue(false));
        Button resume = MakeButton("Resume", pauseWindow);
        // Resume both closes the window, as its closeBtn, and turns the UI buttons back on through
        // ui.
        resume.onClick.AddPersistentListener(() => ui.TurnButtons(true));
        Localise(resume, Places.Resume);
        pauseWindow.GetComponent<PopapObject>().closeBtn = resume;
        // Exit closes the window, which lifts the pause, and goes to the menu.
        Localise(MakeButton("Exit", pauseWindow, () => { pm.CloseOne(); ui.Load_Level("Menu"); }), Places.Exit);
        ps.windowEsc = pauseWindow;

        // All four result pop-ups share the puck's PauseObjects.
        GameObject youWin = Result("YouWin", Places.YouWin, puckPause);
        GameObject youLose = Result("YouLose", Places.Lost, puckPause);
        GameObject topWin = Result("TopWin", Places.BlueWin, puckPause);
        GameObject botWin = Result("BotWin", Places.YellowWin, puckPause);
        // Two goals, 8 wide and 1 tall, at y = 7.5 and -7.5 just beyond each half. They get
        // identical wiring except for top, which tells which end was scored into.
        foreach (bool top in new[] { true, false })
        {
            GameObject end = Make(top ? "TopGoal" : "BottomGoal", table, 0, top ? 7.5f : -7.5f);
            end.AddComponent<BoxCollider2D>().size = new Vector2(8, 1);
            end.AddComponent<ResizeManager>().background = background;
            GoalEvent ge = end.AddComponent<GoalEvent>();
            ge.top = top;
            ge.pm = pm;
            ge.puck = puckPause;
            ge.topClub = topClub;
            ge.botClub = botClub;
            ge.goal = goal;
            ge.topWin = topWin;
            ge.botWin = botWin;
            ge.youLose = youLose;
            ge.youWin = youWin;
        }
    }

    /// <summary>
    /// An inactive object is built with SetActive(false), which does not switch scripts while a
    /// load is in progress.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the root.
        go.transform.parent = parent?.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    static Button MakeButton(string name, GameObject parent, UnityAction click = null)
    {
        GameObject go = Make(name, parent);
        // The button's image sprite is named after the button itself.
        go.AddComponent<Image>().sprite = new Sprite(name);
        Button button = go.AddComponent<Button>();
        if (click != null)
            button.onClick.AddListener(click);
        return button;
    }

    static void Localise(Component on, Places place)
    {
        // Objects localised through a component always get a UI Text.
        Localise(on.gameObject, place, true);
    }

    static void Localise(GameObject go, Places place, bool ui)
    {
        // The text component is added before LanguageManager, so it already exists when that
        // script wakes.
        if (ui)
            go.AddComponent<Text>();
        else
            go.AddComponent<TextMesh>();
        LanguageManager lm = go.AddComponent<LanguageManager>();
        lm.place = place;
        lm.ui = ui;
    }

    static Sprite[] PerLanguage(string name)
    {
        // One sprite per Language name, in enum order, named as the prefix plus that name.
        return Enum.GetNames(typeof(Language)).Select(l => new Sprite(name + l)).ToArray();
    }

    static void MainCamera()
    {
        GameObject go = Make("Main Camera");
        go.tag = "MainCamera";
        // The orthographic size is derived from the screen height: a 1000-pixel-high screen gives
        // 10.
        go.AddComponent<Camera>().orthographicSize = Screen.height / 100f;
    }

    static PopapManager Popups(out PopapSettings ps)
    {
        GameObject go = Make("Popups");
        PopapManager pm = go.AddComponent<PopapManager>();
        pm.background = Make("PopupBackground", null, 0, 0, false);
        ps = go.AddComponent<PopapSettings>();
        // PopapSettings blocks with the same background object that PopapManager uses.
        ps.blocker = pm.background;
        return pm;
    }

    static GameObject Popup(string name)
    {
        // Pop-ups start inactive and carry a PopapObject, which callers find to set closeBtn.
        GameObject go = Make(name, null, 0, 0, false);
        go.AddComponent<PopapObject>();
        return go;
    }

    /// <summary>A ToggleManager group: button i sets the setting to i and is shown chosen.</summary>
    static void Toggles(GameObject parent, string tag, Action<int> set, params string[] names)
    {
        GameObject group = Make(tag + "Group", parent);
        group.tag = tag;
        ToggleManager tm = group.AddComponent<ToggleManager>();
        tm.up = new Sprite("ToggleUp");
        tm.down = new Sprite("ToggleDown");
        // ToArray builds every button now rather than lazily. Each button passes its own
        // zero-based index to set, but SetGraph is given it one-based, so the first button calls
        // SetGraph(1).
        tm.buttons = names.Select((name, i) => MakeButton(name, group, () => { set(i); tm.SetGraph(i + 1); })).ToArray();
    }

    static GameObject Half(string name, GameObject table, float y, RectTransform canvas)
    {
        GameObject go = Make(name, table, 0, y);
        BoxCollider2D box = go.AddComponent<BoxCollider2D>();
        box.isTrigger = true;
        box.size = new Vector2(1, 8);
        FieldResize resize = go.AddComponent<FieldResize>();
        // The half above the centre line is the top one.
        resize.top = y > 0;
        resize.rt = canvas;
        return go;
    }

    static GameObject Body(string name, GameObject table, float y, float radius)
    {
        GameObject go = Make(name, table, 0, y);
        go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        // Each body gets a Rigidbody2D and a CircleCollider2D of the given radius, plus a sprite
        // named after it.
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>().radius = radius;
        return go;
    }

    static PauseObjects Paddle(string name, GameObject table, GameObject half, bool top)
    {
        GameObject go = Body(name, table, top ? 6 : -6, 0.5f);
        // Kinematic paddles are moved by CoverMouse and are not pushed by collisions.
        go.GetComponent<Rigidbody2D>().isKinematic = true;
        CoverMouse cover = go.AddComponent<CoverMouse>();
        cover.content = half;
        cover.top = top;
        // The PauseObjects is returned so GoalEvent can reset and hold each paddle.
        return go.AddComponent<PauseObjects>();
    }

    /// <summary>A result pop-up: its title, the last match's score and a close button.</summary>
    static GameObject Result(string name, Places title, PauseObjects puck)
    {
        GameObject go = Popup(name);
        // The title is a UI Text localised to the given place.
        Localise(Make(name + "Title", go), title, true);
        Make(name + "Score", go).AddComponent<Text>().gameObject.AddComponent<ResultScore>();
        go.GetComponent<PopapObject>().closeBtn = MakeButton(name + "Close", go);
        // Each result pop-up gets a RestartOnDisable pointing at the shared puck.
        go.AddComponent<RestartOnDisable>().puck = puck;
        return go;
    }
}
