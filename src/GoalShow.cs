/*
 * Plays the goal animation while the game is paused, then hides itself after one second. It
 * unpauses only if blocker is inactive, and it clears Buttons.stop when disabled.
 */
using UnityEngine;

public class GoalShow : MonoBehaviour
{
    public GameObject blocker;
    void OnEnable()
    {
        Pause.pause = true;
        GetComponent<Animation>().Play();
        Invoke("Continue", 1);
    }
    void OnDisable()
    {
        Buttons.stop = false;
    }
    void Continue()
    {
        if (!blocker.activeSelf)
        {
            Pause.pause = false;
        }
        gameObject.SetActive(false);
    }
}
