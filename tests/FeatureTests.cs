/*
 * Runs the game through the host one feature per test: each test loads a scene or acts on it with
 * the text commands of Do, then checks scene names, found objects, texts, sprites, positions, the
 * static settings and the console output. Play's constructor resets the shared statics before each
 * test, so a test may set Settings, Score or the culture directly to reach a case quickly.
 * Positions and velocities are compared with Near, to two decimals.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each thing the game does, through the host's scenes.</summary>
public class FeatureTests : Play
{
    [Fact]
    public void SplashWaitsHalfASecondThenMenu()
    {
        // The scene must still be Splash after 0.44 s and Menu after 0.54 s, which brackets the
        // half-second switch.
        Do("wait 0.44");
        Assert.Equal("Splash", Scene);
        Do("wait 0.1");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void SceneButtonsLoadOrQuit()
    {
        Load("Menu");
        // An empty level name must leave the Menu scene as it is.
        Get<ButtonsUI>("UI").Load_Level("");
        Do("wait 0.04");
        Assert.Equal("Menu", Scene);
        Do("tap TwoPlayers");
        Assert.Equal("Game", Scene);
        Get<PopapSettings>("Popups").LoadLevel("Levels");
        Do("wait 0.04");
        Assert.Equal("Levels", Scene);
        Load("Menu");
        Do("tap Exit");
        Assert.True(Host.quit);
        // Cleared so that the tap on Quit has to raise it again on its own.
        Host.quit = false;
        Do("tap Quit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void BackKeyInEachScene()
    {
        Load("Menu");
        Do("back");
        Assert.NotNull(Find("ExitQuery"));
        Do("back");
        Assert.Null(Find("ExitQuery"));
        // A third back reopens the query, and Yes must both finish the ad SDK and quit.
        Do("back", "tap Yes");
        Assert.Contains("AdSDK: finish", Output);
        Assert.True(Host.quit);
        Host.quit = false;
        Load("Game");
        Do("back");
        Assert.NotNull(Find("PauseWindow"));
        Load("Levels");
        Do("back");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void PopupsStackOverTheBackground()
    {
        Load("Menu");
        Do("tap Settings");
        Assert.Contains("AdSDK: BOTTOM banner 320x50 shown", Output);
        // Opening the exit query over Settings must hide the settings window rather than stack
        // both; No brings it back.
        Get<PopapManager>("Popups").OpenPopap(Get<PopapSettings>("Popups").windowEsc);
        Assert.Null(Find("SettingsWindow"));
        Assert.NotNull(Find("ExitQuery"));
        Do("tap No");
        Assert.NotNull(Find("SettingsWindow"));
        Assert.NotNull(Find("PopupBackground"));
        Do("back");
        Assert.Null(Find("SettingsWindow"));
        Assert.Null(Find("PopupBackground"));
        Assert.Contains("Close TOP", Output);
    }

    [Fact]
    public void SettingsAreStoredAndShown()
    {
        Load("Menu");
        Do("tap Settings", "tap Hard", "tap Cosmos", "tap Fast", "tap VibroOff");
        Assert.Equal(Settings.Difficult.Hard, Settings.difficult);
        Assert.Equal(Settings.Table.Cosmos, Settings.table);
        Assert.Equal(Settings.Speed.Fast, Settings.speed);
        Assert.False(Settings.vibration);
        Load("Menu");
        Do("tap Settings");
        // After the reload, only the chosen options, Hard and VibroOff here, must show ToggleDown.
        Assert.Equal(new[] { "ToggleUp", "ToggleUp", "ToggleDown", "ToggleUp", "ToggleDown" },
            new[] { "Easy", "Medium", "Hard", "VibroOn", "VibroOff" }.Select(Sprite));
        Load("Levels");
        Assert.Equal(1, Get<Image>("Fill").fillAmount);
        // Sliding to 1 must halve the fill and pick the Smart bot; sliding back to 0 picks Strait.
        Do("slide Difficulty 1");
        Assert.Equal(0.5f, Get<Image>("Fill").fillAmount);
        Assert.Equal(Settings.Bot.Smart, Settings.bot);
        Do("slide Difficulty 0");
        Assert.Equal(Settings.Bot.Strait, Settings.bot);
        Load("Game");
        Do("back", "tap ON");
        Assert.True(Settings.vibration);
        Assert.False(Get<Button>("ON").interactable);
        Assert.True(Get<Button>("OFF").interactable);
    }

    [Fact]
    public void MaxScoreStaysWithinBoundsAndAboveTheLead()
    {
        Load("Game");
        Do("back");
        Assert.Equal("7", Text("MaxScore"));
        for (int i = 0; i < 10; i++)
            Do("tap Plus");
        Assert.Equal("15", Text("MaxScore"));
        for (int i = 0; i < 14; i++)
            Do("tap Minus");
        Assert.Equal("3", Text("MaxScore"));
        Do("tap Plus", "tap Plus");
        // With the top score at 4, a Minus from 5 must leave 5, so the maximum stays above the
        // lead.
        Score.top = 4;
        Do("tap Minus");
        Assert.Equal("5", Text("MaxScore"));
    }

    [Fact]
    public void TextsAndSpritesFollowTheSystemLanguage()
    {
        CultureInfo.CurrentCulture = new CultureInfo("ru-RU");
        Load("Menu");
        Assert.Equal("1 ИГРОК", Text("OnePlayer"));
        Assert.Equal("LogoRussian", Sprite("Logo"));
        Assert.Equal("TitleRussian", Sprite("Title"));
        Do("back");
        Assert.Equal("ВЫ ДЕЙТВИТЕЛЬНО ХОТИТЕ ВЫЙТИ?", Get<TextMesh>("Question").text);
        // The stub maps German to SystemLanguage.Unknown, so the English texts and sprites are
        // expected as the fallback.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Load("Menu");
        Assert.Equal("1 PLAYER", Text("OnePlayer"));
        Assert.Equal("LogoEnglish", Sprite("Logo"));
    }

    [Fact]
    public void TableSkinPicksTheSprites()
    {
        Settings.table = Settings.Table.Cosmos;
        Load("Game");
        Assert.Equal("TableCosmos", Sprite("Background"));
        Assert.Equal("AirPauseUp", Sprite("PauseButton"));
        Assert.Equal("AirPauseDown", Get<Buttons>("PauseButton").down.name);
        Settings.table = Settings.Table.Hockey;
        Load("Game");
        Assert.Equal("TableHockey", Sprite("Background"));
        Assert.Equal("PauseUp", Sprite("PauseButton"));
    }

    [Fact]
    public void TouchDragsThePaddle()
    {
        Load("Game");
        Do("touch 0 began 200 150", "touch 0 moved 175 300");
        // The drag from screen (200, 150) to (175, 300) must carry the bottom paddle to (-0.5, -3)
        // while the top paddle stays at (0, 6).
        Near(-0.5f, -3, At("BottomPaddle"));
        Near(0, 6, At("TopPaddle"));
    }

    [Fact]
    public void PuckSpeedIsCappedKeepingItsDirection()
    {
        Settings.speed = Settings.Speed.Medium;
        Load("Game");
        Get<Rigidbody2D>("Puck").velocity = new Vector2(12, 16);
        Do("wait 0.02");
        // (12, 16) has speed 20; the Medium cap must scale it to (7.2, 9.6), speed 12, with the
        // same 3:4 direction.
        Near(7.2f, 9.6f, Get<Rigidbody2D>("Puck").velocity);
    }

    [Fact]
    public void GoalScoresResetsAndEndsTheMatch()
    {
        Load("Game");
        Do("touch 0 began 200 150", "touch 0 moved 175 300");
        Shoot(true);
        Assert.Equal("1", Text("BotScore"));
        Near(0, 1.6f, At("Puck"));
        Near(0, -6, At("BottomPaddle"));
        Assert.NotNull(Find("GOAL"));
        Assert.True(Pause.pause);
        Assert.True(Buttons.stop);
        Do("wait 1");
        Near(0, -6, At("BottomPaddle"));
        Assert.Null(Find("GOAL"));
        Assert.False(Pause.pause);
        Assert.False(Buttons.stop);
        // With the bot at 2 of 3, this goal ends the match: the shown score resets while
        // lastBotScore keeps 3, and the win window, an ad, a cleared games count and one rate-us
        // call must follow.
        Settings.maxScore = 3;
        Settings.gamesCount = 2;
        Score.bot = 2;
        Shoot(true);
        Assert.Equal("0", Text("BotScore"));
        Assert.Equal(3, Score.lastBotScore);
        Assert.NotNull(Find("BotWin"));
        Assert.Contains("AdSDK: fullscreen ad", Output);
        Assert.Equal(0, Settings.gamesCount);
        Assert.Equal(1, RateUsCaller.count);
        Assert.True(Pause.pause);
    }

    [Fact]
    public void PauseHoldsThePlayUntilResume()
    {
        Load("Game");
        Score.top = 2;
        Get<Rigidbody2D>("Puck").velocity = new Vector2(0, 2);
        Do("tap PauseButton");
        Assert.Equal("2 - 0", Text("CurrentScore"));
        Vector2 held = At("Puck");
        Do("touch 0 began 200 150", "touch 0 moved 175 300", "wait 0.5");
        Assert.Equal(held, At("Puck"));
        Near(0, -6, At("BottomPaddle"));
        Do("tap Resume", "wait 0.5");
        // At 2 units per second for 0.5 s the puck would cover 1 unit; the check asks for more
        // than 0.9 of it.
        Assert.True(At("Puck").y > held.y + 0.9f);
        Do("back", "tap Exit");
        Assert.Equal("Menu", Scene);
        Assert.False(Pause.pause);
    }

    [Fact]
    public void ResultShowsTheScoreAndGoesToMenu()
    {
        Load("Game");
        Settings.maxScore = 3;
        Score.top = 1;
        Score.bot = 2;
        Shoot(true);
        Assert.Equal("1 - 3", Text("BotWinScore"));
        Rigidbody2D puck = Get<Rigidbody2D>("Puck");
        // The puck is moved off centre so that closing the result can be seen to reset it to (0,
        // 0), read from the same body after the scene change.
        puck.position = new Vector2(1, 1);
        Do("tap BotWinClose");
        Assert.Equal("Menu", Scene);
        Near(0, 0, puck.position);
        Assert.False(Pause.pause);
        Assert.False(Buttons.stop);
    }

    [Fact]
    public void BottomBannerIsHiddenInGame()
    {
        Load("Game");
        // Trim drops the last line break, so EndsWith checks that the banner state is the last
        // line logged after each load.
        Assert.EndsWith("AdSDK: BOTTOM banner hidden", Output.Trim());
        Load("Levels");
        Assert.EndsWith("AdSDK: BOTTOM banner shown", Output.Trim());
    }

    [Fact]
    public void FullVersionOpensTheStorePage()
    {
        Load("Menu");
        Do("tap FullVersion");
        Assert.Contains("Application opens " + Constants.appURL, Output);
    }

    [Fact]
    public void FieldsAndGoalsFollowTheLayout()
    {
        Load("Game");
        Assert.Equal(8, Get<BoxCollider2D>("TopHalf").size.x);
        Assert.Equal(9, Find("TopGoal").transform.position.y, 3);
    }

    [Fact]
    public void ShadowPulsesBetweenFadedAndFull()
    {
        Load("Game");
        float low = 1, high = 0;
        // 100 frames of 0.02 s sample two seconds of the pulse, keeping the lowest and highest
        // alpha seen.
        for (int i = 0; i < 100; i++)
        {
            Do("wait 0.02");
            float alpha = Get<SpriteRenderer>("Shadow").color.a;
            low = System.Math.Min(low, alpha);
            high = System.Math.Max(high, alpha);
        }
        Assert.InRange(low, 0.3f, 0.33f);
        Assert.InRange(high, 0.97f, 1f);
    }

    [Fact]
    public void OneMusicManagerKeptAcrossScenes()
    {
        Load("Menu");
        GameObject music = Find("MusicManager");
        Load("Game");
        Assert.Same(music, Find("MusicManager"));
        Load("Menu");
        Do("wait 0.04");
        // After a wait back in Menu, exactly one manager must exist, and it must still be the
        // first one.
        Assert.Single(Object.FindObjectsOfType<MusicMangerSingletone>());
        Assert.Same(music, Find("MusicManager"));
    }
}
