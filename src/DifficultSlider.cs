/*
 * Keeps a difficulty slider, its fill image and the saved difficulty and bot type in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class DifficultSlider : MonoBehaviour {
    public Image fill;

    public void UpdateUI()
    {
        // Half a fill per step: Easy 0, Medium 0.5, Hard 1.
        fill.fillAmount = 0.5f * (int)Settings.difficult;
    }

    public void UpdateValue(float value)
    {
        // Easy plays the Strait bot, while Medium and Hard both play Smart.
        Settings.Bot[] bots = { Settings.Bot.Strait, Settings.Bot.Smart, Settings.Bot.Smart };
        
        int index = (int)value;
        Settings.bot = bots[index];
        Settings.difficult = (Settings.Difficult)index;
        UpdateUI();
    }

    void Start()
    {
        float index = (int)Settings.difficult;
        
        GetComponent<Slider>().value = index;
        UpdateUI();
        UpdateValue(index);
        
    }

	// Update is called once per frame
	void Update () {
		
	}
}
