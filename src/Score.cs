/*
 * Holds the two scores as statics whose setters also write the bound Text, so Awake must have
 * bound the labels before any score is set. Awake resets the scores, first saving the previous
 * ones, which survive scene loads as statics, into lastTopScore and lastBotScore.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {
    public Text topTextMesh;
    public Text botTextMesh;

    public static int lastTopScore;
    public static int lastBotScore;

    private static Text topText;
    private static Text botText;
    private static int topScore;
    private static int botScore;

    public static int top
    {
        get
        {
            return topScore;
        }
        set
        {
            topText.text = value.ToString();
            topScore = value;
        }
    }

    public static int bot
    {
        get
        {
            return botScore;
        }
        set
        {
            botText.text = value.ToString();
            botScore = value;
        }
    }

    public static void ResetScore()
    {
        lastTopScore = top;
        lastBotScore = bot;

        top = 0;
        bot = 0;
    }

    void Awake () {
        topText = topTextMesh;
        botText = botTextMesh;

        ResetScore();
    }
}
