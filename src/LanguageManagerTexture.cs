/*
 * Swaps a button's or image's sprites to the ones for the device language each time it is enabled;
 * the up and down arrays are indexed by Language.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageManagerTexture : MonoBehaviour
{
    Button button;
    Image img;
    public Sprite[] up;
    public Sprite[] down;
    public bool isButton = true;

    void ChangePict(int lang)
    {
        if (isButton)
        {
            button.image.sprite = up[lang];
            
            // A fresh state leaves every other transition sprite empty, so only the pressed sprite
            // is set.
            SpriteState state = new SpriteState();
            state.pressedSprite = down[lang];
            button.spriteState = state;
            
        }
        else
        {
            img.sprite = up[lang];
        }
    }

    void OnEnable()
    {
        if (isButton)
            button = GetComponent<Button>();
        else
            img = GetComponent<Image>();

        ChangePict((int)Settings.language);
    }
}
