/*
 * Only the button that would change vibration is clickable; for example, with vibration on, only
 * OFF is.
 */
using UnityEngine;
using UnityEngine.UI;

public class VibroSettings : MonoBehaviour {

    public Button ON;
    public Button OFF;

	// Use this for initialization
	void Start () {
        SetValue(Settings.vibration);
	}

    public void SetValue(bool value)
    {
        Settings.vibration = value;
        ON.interactable = !value;
        OFF.interactable = value;
    }


}
