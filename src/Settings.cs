/*
 * Shared game settings: plain statics for the current session, plus properties that store their
 * values in PlayerPrefs so they persist between runs.
 */
using UnityEngine;

public static class Settings
{
    public static int gamesCount = 0;
    public static int botLevel = 0;
    public static bool vsBot = false;
    public static bool onGame = false;

    public static int pauseInGameCount = 0;

    public enum Difficult { Easy, Medium, Hard };
    public enum Speed { Slow, Medium, Fast };
    public enum Table { Hockey, Football, Cosmos };
    public enum Bot { Smart, Strait };

    public static bool vibration
    {
        set
        {
            // Stored inverted, with 0 meaning on, so an unset key, which GetInt reads as 0, leaves
            // vibration on.
            PlayerPrefs.SetInt("Vibration", value ? 0 : 1);
        }

        get
        {
            return PlayerPrefs.GetInt("Vibration") == 0;
        }
    }

    const int MAX_SCORE = 15;
    const int MIN_SCORE = 3;

    /// <summary>
    /// Follows the device language on every read; Russian, Spanish and French map to their own
    /// column, and anything else maps to English.
    /// </summary>
    public static Language language
    {
        get
        {
            switch (Application.systemLanguage)
            {
                case SystemLanguage.Russian: return Language.Russian;
                case SystemLanguage.Spanish: return Language.Spanish;
                case SystemLanguage.French: return Language.French;
                default: return Language.English;
            }
        }
        private set { }
    }

    public static int maxScore
    {
        get
        {
            int score = PlayerPrefs.GetInt("MaxScore");
            // A value of 0 means nothing has been saved yet, so the default of 7 is saved and
            // returned.
            if (score == 0)
            {
                score = 7;
                PlayerPrefs.SetInt("MaxScore", score);
            }
            return score;
        }

        set
        {
            // Values outside 3 to 15 are silently ignored, keeping the old value.
            if (value < MIN_SCORE || value > MAX_SCORE)
                return;
            PlayerPrefs.SetInt("MaxScore", value);
        }
    }

    public static Bot bot
    {
        // Held in the session-only botLevel, so the bot choice is not saved.
        get { return (Bot)botLevel; }
        set { botLevel = (int)value; }
    }

    public static Difficult difficult
    {
        set
        {
            PlayerPrefs.SetInt("Difficult", (int)value);
        }

        get
        {
            return (Difficult)PlayerPrefs.GetInt("Difficult");
        }
    }

    public static Speed speed
    {
        set
        {
            PlayerPrefs.SetInt("Speed", (int)value);
        }

        get
        {
            return (Speed)PlayerPrefs.GetInt("Speed");
        }
    }

    public static Table table
    {
        set
        {
            PlayerPrefs.SetInt("Table", (int)value);
        }

        get
        {
            // An unset value defaults to 1, Football; difficulty and speed default to 0, Easy and
            // Slow.
            return (Table)PlayerPrefs.GetInt("Table", 1);
        }
    }
}
