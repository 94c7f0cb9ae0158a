/*
 * Handlers for UI events: the setters cast an int or bool from a control into the shared Settings,
 * and Load_Level switches scenes by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonsUI : MonoBehaviour {

    public void SetDifficult(int val)
    {
        Settings.difficult = (Settings.Difficult) val;
    }

    public void SetTable(int val)
    {
        Settings.table = (Settings.Table)val;
    }

    public void SetSpeed(int val)
    {
        Settings.speed = (Settings.Speed)val;
    }

    public void SetVibro(bool val)
    {
        Settings.vibration = val;
    }

    public void TurnButtons(bool val)
    {
        // Inverted: turning buttons on clears Buttons.stop.
        Buttons.stop = !val;
    }

    public void Load_Level(string level)
    {
        // An empty name is ignored, and the name "Quit" exits the application instead of loading a
        // scene.
        if (level.Length > 0)
        {
            if (level.Equals("Quit"))
            {
                Application.Quit();
            }
            else
            {
                SceneManager.LoadScene(level);
            }
        }
    }

    public void GetFullVersion()
    {
        Application.OpenURL(Constants.appURL);
    }

    public static void TurnPause(bool val)
    {
        Pause.pause = val;
    }
}
