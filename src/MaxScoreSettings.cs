/*
 * Shows and steps the saved winning score; Settings rejects out-of-range steps, so the label then
 * reshows the old value.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaxScoreSettings : MonoBehaviour {

    Text score;

    void Awake()
    {
        score = GetComponent<Text>();
        score.text = Settings.maxScore.ToString();
    }

    public void IncScore()
    {
        Settings.maxScore++;
        score.text = Settings.maxScore.ToString();
    }

    public void DecScore()
    {
        Settings.maxScore--;
        // The step is undone if the limit would equal the leading score; for example, with scores
        // 5:2 and a limit of 6, the limit stays 6.
        if (Settings.maxScore == Mathf.Max(Score.top, Score.bot))
            Settings.maxScore++;

        score.text = Settings.maxScore.ToString();
    }


}
