using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// A sprite button of the game scene: shows down while pressed and up again on release, and a
/// full press and release runs onClick.
/// </summary>
public class Buttons : MonoBehaviour {

    /// <summary>
    /// While set, presses are ignored.
    /// </summary>
    public static bool stop = false;

    public Sprite up;
    public Sprite down;
    public UnityEvent onClick = new UnityEvent();
    bool pressed;

    void OnMouseDown()
    {
        if (stop)
            return;
        pressed = true;
        GetComponent<SpriteRenderer>().sprite = down;
    }

    void OnMouseUp()
    {
        if (!pressed)
            return;
        pressed = false;
        GetComponent<SpriteRenderer>().sprite = up;
        onClick.Invoke();
    }
}
