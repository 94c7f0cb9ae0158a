/*
 * Base of the feature tests: the constructor resets the game's statics and the culture, routes the
 * console into a buffer and starts the host, and the helpers load scenes, run host commands and
 * read objects found by name.
 */
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scripts keep static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the host afresh: empty preferences, no pause, English, then a scene.</summary>
public abstract class Play
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Pause.pause = false;
        Buttons.stop = false;
        Settings.vsBot = false;
        Settings.gamesCount = 0;
        RateUsCaller.count = 0;
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
        // Output reads this buffer, so lines printed by the stubs, such as quit and URL messages,
        // can be checked.
        Console.SetOut(output);
        Host.Start();
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        // The 0.04 s wait lets the new scene run before the test reads it.
        Host.Run("wait 0.04");
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
            Host.Run(command);
    }

    protected static string Scene
    {
        get { return SceneManager.GetActiveScene().name; }
    }

    protected static GameObject Find(string name)
    {
        return GameObject.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    protected static string Text(string name)
    {
        return Get<UnityEngine.UI.Text>(name).text;
    }

    protected static string Sprite(string name)
    {
        // Reads the UI Image's sprite name, or the SpriteRenderer's when the object has no Image.
        return (Get<UnityEngine.UI.Image>(name)?.sprite ?? Get<SpriteRenderer>(name).sprite).name;
    }

    protected static Vector2 At(string name)
    {
        return Get<Rigidbody2D>(name).position;
    }

    /// <summary>Sends the puck into the top or the bottom goal.</summary>
    protected static void Shoot(bool top)
    {
        Rigidbody2D puck = Get<Rigidbody2D>("Puck");
        // At 8 units per second for 0.1 s the puck covers 0.8, from y 7.6 toward 8.4, before any
        // contact.
        puck.position = new Vector2(2, top ? 7.6f : -7.6f);
        puck.velocity = new Vector2(0, top ? 8 : -8);
        Host.Run("wait 0.1");
    }

    protected static void Near(float x, float y, Vector2 v)
    {
        // Each axis must match once both values are rounded to two decimals.
        Assert.Equal(x, v.x, 2);
        Assert.Equal(y, v.y, 2);
    }
}
