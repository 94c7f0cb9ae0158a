/*
 * Shows a row of buttons as a radio group: the button for the saved setting, chosen by the
 * object's tag, looks pressed, and the rest look raised.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleManager : MonoBehaviour {

    public Button[] buttons;
    public Sprite up;
    public Sprite down;
    private SpriteState stateUp;
    private SpriteState stateDown;

    void Awake()
    {
        stateUp.highlightedSprite = up;
        stateUp.pressedSprite = down;

        stateDown.highlightedSprite = down;
        stateDown.pressedSprite = down;

        // Indexes are 1-based, and an unknown tag keeps the first button selected.
        int index = 1;

        switch (tag)
        {
            case "Difficult":
                index = (int)Settings.difficult + 1;
                break;
            case "Table":
                index = (int)Settings.table + 1;
                break;
            case "Speed":
                index = (int)Settings.speed + 1;
                break;
            case "Vibro":
                // On selects the first button, and off selects the second.
                index = Settings.vibration ? 1 : 2;
                break;
        }

        SetGraph(index);
    }

    public void SetGraph(int index)
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            // For example, the Cosmos table gives index 3, so buttons[2] gets the pressed look.
            if (i + 1 == index)
            {
                buttons[i].image.sprite = down;
                buttons[i].spriteState = stateDown;
            }
            else
            {
                buttons[i].image.sprite = up;
                buttons[i].spriteState = stateUp;
            }
        }
    }
}
