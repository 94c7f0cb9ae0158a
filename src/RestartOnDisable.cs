/*
 * Belongs to a popap. When it is disabled, the game unpauses, Buttons.stop clears and the puck
 * returns to the centre. Awake rewires the popap's close button so closing loads the Menu scene.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class RestartOnDisable : MonoBehaviour {
    public PauseObjects puck;
    void OnDisable()
    {
        Pause.pause = false;
        Buttons.stop = false;
        puck.ResetPos(new Vector2(0, 0), false);
    }
    void GoToMenu()
    {
        SceneManager.LoadScene("Menu");
    }
    void Awake()
    {
        PopapObject popap = GetComponent<PopapObject>();
        if(popap.closeBtn != null)
        {
            popap.closeBtn.onClick.RemoveAllListeners();
            popap.closeBtn.onClick.AddListener(GoToMenu);
        }
    }
}
