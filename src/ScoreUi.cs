/*
 * Follows the same static two-score label pattern as Score but without keeping the previous
 * result. The setters write the bound Text, so Awake must run before any score is set, and each
 * Awake starts both scores at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreUi : MonoBehaviour
{
    public Text topTextMesh;
    public Text botTextMesh;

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
        top = 0;
        bot = 0;
    }

    void Awake()
    {
        topText = topTextMesh;
        botText = botTextMesh;

        ResetScore();
    }
}
