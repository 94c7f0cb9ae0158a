/*
 * Wires scene-specific Escape and pop-up behavior into the PopapManager on the same object, chosen
 * by the active scene name in Start, after Awake has fetched the manager.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PopapSettings : MonoBehaviour {

    public GameObject windowEsc;
    public GameObject blocker;
    

    PopapManager manager;

	// Use this for initialization
	void Awake () {
        manager = GetComponent<PopapManager>();
	}
	
	void Start () {
        // Any other scene name adds no handler, so Escape with no pop-up open does nothing there.
        switch (SceneManager.GetActiveScene().name)
        {
            case "Menu":
                manager.onEscape += MenuEscape;
                break;
            case "Game":
                manager.onEscape += GameEscape;
                // In Game, pause holds while any pop-up is open and lifts once the last one
                // closes.
                manager.onPopapsClosed += GamePopapsClosed;
                manager.onPopapsOpened += GamePopapsOpened;
                break;
            case "Levels":
                manager.onEscape += LevelEscape;
                break;
        }

	}

    void LevelEscape()
    {
        SceneManager.LoadScene("Menu");
    }

    void MenuEscape()
    {
        manager.OpenPopap(windowEsc);
    }

    void GameEscape()
    {
        manager.OpenPopap(windowEsc);
    }

    void GamePopapsClosed()
    {
        ButtonsUI.TurnPause(false);
    }

    void GamePopapsOpened()
    {
        ButtonsUI.TurnPause(true);
    }

    public void QuitGame()
    {
        AdSDK.Finish();
    }

    public void LoadLevel(string level)
    {
        SceneManager.LoadScene(level);
    }
}
