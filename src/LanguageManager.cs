/*
 * Shows localized text on a TextMesh or a UI Text, taken from a static table with one row per
 * Places entry and one column per Language. Each time the component is enabled, it fetches its
 * component and then looks up the cell for its place in the current language, so the text follows
 * the device language whenever the object is re-enabled. The ui flag picks which of the two
 * components is used and must match what the object carries.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageManager : MonoBehaviour {

    TextMesh mesh;
    Text meshUI;
    public Places place;
    public bool ui = false;

    /// <summary>
    /// Writes to whichever component OnEnable fetched; the other reference stays null.
    /// </summary>
    void ChangeText(string newText)
    {
        if (ui)
            meshUI.text = newText;
        else
            mesh.text = newText;
    }

    void OnEnable()
    {
        if (ui)
            meshUI = GetComponent<Text>();
        else
            mesh = GetComponent<TextMesh>();

        ChangeText(Texts.GetText(place));
    }
}

public static class Texts
{
    /// <summary>
    /// Rows follow the Places enum order and columns follow Language (English, Russian, Spanish,
    /// French), so adding a Places entry needs a matching row here with a string for each language.
    /// </summary>
    static string[,] value = {
                            { "1 PLAYER", "1 ИГРОК", "1 JUGADOR", "1 JOUEUR" },
                            { "2 PLAYERS", "2 ИГРОКА", "2 JUGADORES", "2 JOUEURS" },
                            { "SETTINGS", "НАСТРОЙКИ", "OPCIONES", "AJUSTAGE" },
                            { "HELP", "ПОМОЩЬ", "AYUDA", "AIDE" },
                            { "DIFFICULTY", "СЛОЖНОСТЬ", "DIFICULTAD", "DIFFICULTÉ" },
                            { "SKIN", "СКИН", "SKIN", "SKIN" },
                            { "SPEED", "СКОРОСТЬ", "VELOCIDAD", "VITESSE" },
                            { "VIBRATION", "ВИБРАЦИЯ", "VIBRACIÓN", "VIBRATION" },
                            { "EASY", "ЛЕГКО", "FÁCIL", "FACILE" },
                            { "NORMAL", "СРЕДНЕ", "MEDIO", "NORMALEMENT" },
                            { "HARD", "ТЯЖЕЛО", "DIFÍCIL", "DIFICILE" },
                            { "SLOW", "МЕДЛЕННО", "LENTO", "LENTEMENT" },
                            { "FAST", "БЫСТРО", "RÁPIDO", "VITE" },
                            { "HOCKEY", "ХОККЕЙ", "HOCKEY", "HOCKEY" },
                            { "FOOTBALL", "ФУТБОЛ", "FÚTBOL", "FOOTBALL" },
                            { "SPACE", "КОСМОС", "COSMOS", "COSMOS" },
                            { "ON", "ВКЛ", "ON", "ON" },
                            { "OFF", "ВЫКЛ", "OFF", "OFF" },
                            { "CONTINUE", "ПРОДОЛЖИТЬ", "CONTINUAR", "CONTINUER" },
                            { "EXIT???", "ВЫЙТИ???", "SALIR???", "SORTIE???" },
                            { "PAUSE", "ПАУЗА", "PAUSA", "PAUSE" },
                            { "YOU WON!", "ВЫ ПОБЕДИЛИ!", "¡HA GANADO USTED!", "VOUS ÊTES TRIOMPHÉ"},
                            { "BLUE WON", "СИНИЙ ПОБЕДИЛ", "EL AZUL HA GANADO", "BLEU EST TRIOMPHÉ"},
                            { "YELLOW WON", "ЖЕЛТЫЙ ПОБЕДИЛ", "EL AMARILLO HA GANADO", "JAUNE EST TRIOMPHÉ"},
                            { "YES", "ДА", "SI", "OUI"},
                            { "YOU LOST", "ВЫ ПРОИГРАЛИ", "HA PERDIDO USTED", "PERDU"},
                            { "GO!", "НАЧАЛИ!", "¡COMIENCEN!", "AU DÉBUT"},
                            { "MAX SCORE", "MАX СЧЕТ", "PUNTUACIONES", "MAXIMUM"},
                            { "START", "СТАРТ", "COMIENZO", "DEPART"},
                            { "RATE US!", "ОЦЕНИТЕ НАС!", "CALIFIQUENOS!", "QUALIFIEZ NOUS!"},
                            { "NO, THANKS", "НЕТ, СПАСИБО", "NO, GRACIAS", "NON, MERCI"},
                            { "YOU", "ВЫ", "USTED", "VOUS"},
                            { "NO", "НЕТ", "NO", "NON",},
                            { "NEW VERSION IS AVAILABLE!", "ДОСТУПНА ПОЛНАЯ ВЕРСИЯ!", "NEW VERSION IS AVAILABLE!", "NEW VERSION IS AVAILABLE!"},
                            { "DOWNLOAD IT NOW!", "СКАЧАЙ ПРЯМО СЕЙЧАС!", "DOWNLOAD IT NOW!", "DOWNLOAD IT NOW!"},
                            { "OK", "ОК", "OK", "OK"},
                            { "LATER", "ПОЗЖЕ", "LATER", "LATER"},
                            { "RED WON", "КРАСНЫЙ ПОБЕДИЛ", "WON ROJA" , "WON ROUGE" },
                            { "POOL", "БАССЕЙН", "PISCINA", "PISCINE"},
                            { "ARE YOU REALLY WANT TO EXIT?", "ВЫ ДЕЙТВИТЕЛЬНО ХОТИТЕ ВЫЙТИ?", "ARE YOU REALLY WANT TO EXIT?", "ARE YOU REALLY WANT TO EXIT?"  },
    };

    /// <summary>
    /// Reads the row for what and the column for the current system language; for example,
    /// Places.Pause with Russian picks row 20, column 1.
    /// </summary>
    public static string GetText(Places what)
    {
        return value[(int)what, (int)Settings.language];
    }

    /// <summary>
    /// Overwrites one cell of the shared table, so every later GetText for that place and column
    /// returns the new string for the rest of the run.
    /// </summary>
    public static void SetText(Places what, Places lang, string text)
    {
        value[(int)what, (int)lang] = text;
    }
}
