// The program's start. It plays the engine's part: registers the scenes, loads Splash, runs
// frames and takes one command a line from standard input until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// The help text, printed for an unknown or empty command and after any command that fails to
    /// parse or finds nothing to act on.
    /// </summary>
    const string Usage = "commands: tap NAME | slide NAME VALUE | touch FINGER began|moved|stationary|ended X Y | back | wait SECONDS | show";
    /// <summary>Set once the game has quit.</summary>
    public static bool quit;

    public static void Main()
    {
        Start();
        string line;
        // The quit flag is tested before reading, so once a frame quits the game no further line
        // is read. A null from ReadLine means the input has ended.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            // Piped input is not echoed by the terminal, so each command is printed before its
            // output to keep the transcript readable.
            if (Console.IsInputRedirected)
                Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>Registers the scenes and loads Splash.</summary>
    public static void Start()
    {
        quit = false;
        // Removing Stop before adding it keeps a second call to Start from subscribing it twice.
        Application.quitting -= Stop;
        Application.quitting += Stop;
        Scenes.Register();
        SceneManager.LoadScene("Splash");
        // SceneManager only applies a requested load at the end of a frame, so this frame is what
        // actually builds Splash.
        Engine.Frame();
    }

    /// <summary>Runs one command; tap, slide, touch and back take the frame with that input and
    /// the one after it.</summary>
    public static void Run(string line)
    {
        // Runs of spaces collapse. A blank line yields no words, which selects the default case
        // and prints the usage.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.Length > 0 ? words[0] : "")
            {
                case "tap":
                    Tap(words[1]);
                    // The first frame sees the input, since Input is cleared at its end. The
                    // second runs whatever the scripts set up in response.
                    Frames(2);
                    break;
                case "slide":
                    // A missing or inactive object, or one without a Slider, throws
                    // NullReferenceException, which the filter below reports.
                    GameObject.Find(words[1]).GetComponent<Slider>().value = Number(words[2]);
                    Frames(2);
                    break;
                case "touch":
                    // The phase name is matched ignoring case, and an unknown phase throws
                    // ArgumentException. Positions go through Number, so they take
                    // invariant-culture decimals.
                    Input.AddTouch(new Touch
                    {
                        fingerId = int.Parse(words[1]),
                        phase = Enum.Parse<TouchPhase>(words[2], true),
                        position = new Vector2(Number(words[3]), Number(words[4])),
                    });
                    Frames(2);
                    break;
                case "back":
                    Input.Press(KeyCode.Escape);
                    Frames(2);
                    break;
                case "wait":
                    // Seconds become whole frames of Engine.Step: "wait 1" gives 1 / 0.02 = 50
                    // frames. A negative time gives a negative count, which runs no frames.
                    Frames((int)Math.Round(Number(words[1]) / Engine.Step));
                    break;
                case "show":
                    Show();
                    break;
                default:
                    Console.WriteLine(Usage);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is NullReferenceException)
        {
            Console.WriteLine("can't do '" + line + "'; " + Usage);
        }
    }

    static void Stop()
    {
        quit = true;
    }

    static float Number(string word)
    {
        // Invariant culture makes "0.5" parse the same whatever the machine's locale.
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    static void Frames(int count)
    {
        // Stops early if a frame quits the game, so nothing runs after quitting.
        for (int i = 0; i < count && !quit; i++)
            Engine.Frame();
    }

    /// <summary>A Button's click, or a sprite Buttons' press and release.</summary>
    static void Tap(string name)
    {
        GameObject go = GameObject.Find(name);
        Button button = go?.GetComponent<Button>();
        // The null test comes first because button is also null when no object was found.
        if (go == null)
        {
            Console.WriteLine("no active " + name);
        }
        else if (button != null)
        {
            // A non-interactable Button ignores the tap silently, without a message.
            if (button.interactable)
                button.onClick.Invoke();
        }
        else
        {
            // Down then up mirrors a full press. Buttons.OnMouseUp only fires onClick when
            // OnMouseDown set pressed, so while Buttons.stop is set the tap does nothing.
            go.SendMessage("OnMouseDown");
            go.SendMessage("OnMouseUp");
        }
    }

    /// <summary>The active scene, then each active object that shows something.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // In this engine FindObjectsOfType returns only objects active in the hierarchy, so
        // inactive pop-ups are not listed.
        foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            List<string> shown = new List<string>();
            Image image = go.GetComponent<Image>();
            SpriteRenderer renderer = go.GetComponent<SpriteRenderer>();
            Button button = go.GetComponent<Button>();
            if (go.GetComponent<Text>() is Text text)
                shown.Add("text \"" + text.text + "\"");
            if (go.GetComponent<TextMesh>() is TextMesh mesh)
                shown.Add("text \"" + mesh.text + "\"");
            if (image?.sprite != null)
                shown.Add("sprite " + image.sprite.name);
            // Button images are left out here because their sprite already identifies them. Other
            // images report how far they are filled.
            if (image != null && button == null)
                shown.Add("fill " + Format(image.fillAmount));
            if (renderer?.sprite != null)
                shown.Add("sprite " + renderer.sprite.name);
            // Alpha is only reported when the sprite is partly transparent.
            if (renderer != null && renderer.color.a < 1)
                shown.Add("alpha " + Format(renderer.color.a));
            if (go.GetComponent<Slider>() is Slider slider)
                shown.Add("value " + Format(slider.value));
            if (go.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                shown.Add("at " + body.position);
            if (button != null)
                shown.Add(button.interactable ? "interactable" : "not interactable");
            // Objects with nothing to show, such as bare containers, are skipped.
            if (shown.Count > 0)
                Console.WriteLine("  " + go.name + ": " + string.Join(", ", shown));
        }
    }

    static string Format(float value)
    {
        // At most two decimals, with trailing zeros dropped: 0.5 gives "0.5", 1 gives "1", and
        // 0.333 gives "0.33".
        return value.ToString("0.##", CultureInfo.InvariantCulture);
    }
}
