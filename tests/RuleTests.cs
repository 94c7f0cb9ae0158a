/*
 * Drives whole scenes through the inherited Play helpers: each test sets static state on Settings,
 * Score, Pause or Puck, loads a scene, replays scripted touch, tap, back and wait steps, then
 * checks object positions, shown texts and static counters. Settings are changed before Load where
 * the scene must start with them, and between steps where a running game must react to them.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the features rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void SettingsDefaultsBoundsAndStorage()
    {
        Assert.Equal(7, Settings.maxScore);
        // Both 2 and 16 fall outside the accepted range, so the value stays at the default 7,
        // while 15 is kept.
        Settings.maxScore = 2;
        Settings.maxScore = 16;
        Assert.Equal(7, Settings.maxScore);
        Settings.maxScore = 15;
        Assert.Equal(15, Settings.maxScore);
        Assert.True(Settings.vibration);
        Settings.vibration = false;
        Assert.Equal(1, PlayerPrefs.GetInt("Vibration"));
        Assert.Equal(Settings.Table.Football, Settings.table);
        // With the invariant culture the language is expected to fall back to English.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Assert.Equal(Language.English, Settings.language);
    }

    [Fact]
    public void LoweringTheLowestMaxScoreNeverRaisesIt()
    {
        Load("Game");
        Settings.maxScore = 3;
        // With the bot already on 2, a max score of 3 is the lowest allowed, so Minus must leave
        // the text at 3.
        Score.bot = 2;
        Do("back", "tap Minus");
        Assert.Equal("3", Text("MaxScore"));
    }

    [Fact]
    public void EveryPlaceHasATextInEachLanguage()
    {
        foreach (string culture in new[] { "en-US", "ru-RU", "es-ES", "fr-FR" })
        {
            CultureInfo.CurrentCulture = new CultureInfo(culture);
            foreach (Places place in Enum.GetValues(typeof(Places)))
                Assert.False(string.IsNullOrEmpty(Texts.GetText(place)));
        }
    }

    [Fact]
    public void PaddleTakesOnlyItsOwnFingerWithinItsHalf()
    {
        Load("Game");
        Do("touch 1 began 200 20", "touch 1 moved 100 200");
        Near(0, -6, At("BottomPaddle"));
        Do("touch 0 began 200 750", "touch 0 moved 390 460");
        Near(3.5f, 0.5f, At("TopPaddle"));
        // Touch 2 starts in the bottom half and moves past the edge, and the paddle is expected to
        // stop at (3.5, -7.5).
        Do("touch 0 ended 390 460", "touch 2 began 200 150", "touch 2 moved 399 10");
        Near(3.5f, -7.5f, At("BottomPaddle"));
        // After touch 2 ends, a later move with the same id is expected to leave the paddle where
        // it was.
        Do("touch 2 ended 399 10", "touch 2 moved 200 300");
        Near(3.5f, -7.5f, At("BottomPaddle"));
        Do("touch 3 began 200 150");
        // With the pause set before the move, the paddle is expected to stay put.
        Pause.pause = true;
        Do("touch 3 moved 200 300");
        Near(3.5f, -7.5f, At("BottomPaddle"));
    }

    [Fact]
    public void TopPaddleTakesNoTouchAgainstTheBot()
    {
        Settings.vsBot = true;
        Load("Game");
        Do("touch 0 began 200 750", "touch 0 moved 300 600");
        Near(0, 6, At("TopPaddle"));
    }

    [Fact]
    public void StalledPuckIsServedFromTheOtherHalf()
    {
        Load("Game");
        Puck.start = false;
        Get<Rigidbody2D>("Puck").position = new Vector2(0, 3);
        // The serve comes between 6.9 and 7.1 seconds of stall: after 6.9 the puck is still at
        // y=3, and 0.2 later it is placed at y=-1.6, across the centre.
        Do("wait 6.9");
        Near(0, 3, At("Puck"));
        Do("wait 0.2");
        Near(0, -1.6f, At("Puck"));
        Get<Rigidbody2D>("Puck").position = new Vector2(0, -3);
        Do("wait 7.1");
        Near(0, 1.6f, At("Puck"));
    }

    [Fact]
    public void GoalsOnEachSideAgainstTheBotAndNot()
    {
        Load("Game");
        Shoot(false);
        Assert.Equal("1", Text("TopScore"));
        Near(0, -1.6f, At("Puck"));
        Do("wait 1");
        Settings.maxScore = 3;
        Score.top = 2;
        Shoot(false);
        Assert.NotNull(Find("TopWin"));
        Assert.Null(Find("BotWin"));
        Settings.vsBot = true;
        Load("Game");
        Score.top = 2;
        Shoot(false);
        Assert.NotNull(Find("YouLose"));
        Load("Game");
        Score.bot = 2;
        Shoot(true);
        Assert.NotNull(Find("YouWin"));
        // Three games reached their max score in this test, and the counter is expected to read 3.
        Assert.Equal(3, RateUsCaller.count);
        Assert.Equal(0, Settings.gamesCount);
    }

    [Fact]
    public void GoalKeepsThePauseWhileAPopupIsOpen()
    {
        Load("Game");
        Shoot(true);
        // While the goal popup is open, the pause button is expected to open no window.
        Do("tap PauseButton");
        Assert.Null(Find("PauseWindow"));
        Do("back", "wait 1");
        Assert.Null(Find("GOAL"));
        Assert.True(Pause.pause);
        Do("tap Resume");
        Assert.False(Pause.pause);
    }
}
