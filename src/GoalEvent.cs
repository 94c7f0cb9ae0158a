/*
 * Reacts to a goal collision by giving the point to the opposite side, then either ends the match
 * or resets the pieces for the next rally. When a side reaches Settings.maxScore, scores and
 * positions are reset. The match count is then advanced, a win or lose popap opens, and the game
 * pauses. Otherwise the goal object is shown, the clubs go home and the puck is placed for the
 * restart.
 */
using UnityEngine;

public class GoalEvent : MonoBehaviour {
    public bool top;
    public PopapManager pm;
    public PauseObjects puck;
    public PauseObjects topClub;
    public PauseObjects botClub;
    public GameObject goal;
    public GameObject topWin;
    public GameObject botWin;
    public GameObject youLose;
    public GameObject youWin;
    void OnCollisionEnter2D(Collision2D coll)
    {
        // A hit on the top goal scores for bot; the else branch scores for top.
        if (top)
        {
            Score.bot++;
            if (Score.bot == Settings.maxScore)
            {
                Score.ResetScore();
                Puck.start = true;
                puck.ResetPos(Vector2.zero, false);
                topClub.ResetPos(new Vector2(0, 6), false);
                botClub.ResetPos(new Vector2(0, -6), false);
                Settings.gamesCount++;
                // Counts finished matches. On the third one a fullscreen ad is shown and the count
                // starts again from zero.
                if(Settings.gamesCount == 3)
                {
                    AdSDK.ShowFullscreen();
                    Settings.gamesCount = 0;
                }
                // Against the bot the top paddle is disabled, so the human holds the bottom side.
                // The bottom side reaching maxScore therefore shows youWin.
                if (Settings.vsBot)
                {
                    pm.OpenPopap(youWin);
                }
                else
                {
                    pm.OpenPopap(botWin);
                }
                RateUsCaller.count++;
                Buttons.stop = true;
                Pause.pause = true;
            }
            else
            {
                Buttons.stop = true;
                Puck.start = true;
                // The puck restarts at y 1.6, in the top half, which is the side that just
                // conceded. Puck.time is reset to zero.
                puck.ResetPos(new Vector2(0, 1.6f), true);
                topClub.ResetPos(new Vector2(0, 6), true);
                botClub.ResetPos(new Vector2(0, -6), true);
                goal.SetActive(true);
                Puck.time = 0;
            }
        }
        else
        {
            Score.top++;
            if (Score.top == Settings.maxScore)
            {
                Score.ResetScore();
                Puck.start = true;
                puck.ResetPos(Vector2.zero, false);
                topClub.ResetPos(new Vector2(0, 6), false);
                botClub.ResetPos(new Vector2(0, -6), false);
                Settings.gamesCount++;
                if (Settings.gamesCount == 3)
                {
                    AdSDK.ShowFullscreen();
                    Settings.gamesCount = 0;
                }
                if (Settings.vsBot)
                {
                    pm.OpenPopap(youLose);
                }
                else
                {
                    pm.OpenPopap(topWin);
                }
                RateUsCaller.count++;
                Buttons.stop = true;
                Pause.pause = true;
            }
            else
            {
                Buttons.stop = true;
                Puck.start = true;
                puck.ResetPos(new Vector2(0, -1.6f), true);
                topClub.ResetPos(new Vector2(0, 6), true);
                botClub.ResetPos(new Vector2(0, -6), true);
                goal.SetActive(true);
                Puck.time = 0;
            }
        }
    }
}
