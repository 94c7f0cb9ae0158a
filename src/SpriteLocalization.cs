/*
 * On Awake, sets a sprite for the device language on a UI Image or a SpriteRenderer, with both
 * arrays indexed by Language; an empty downSprites array leaves the pressed look alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteLocalization : MonoBehaviour {

    public Sprite[] sprites;
    public Sprite[] downSprites;
    public bool ui = true;

	// Use this for initialization
	void Awake () {
	    if (ui)
        {
            GetComponent<Image>().sprite = sprites[(int)Settings.language];
            if (downSprites.Length > 0)
            {
                Button but = GetComponent<Button>();
                SpriteState state = new SpriteState();
                // The normal sprite doubles as the highlighted one, so hovering shows no change.
                state.highlightedSprite = sprites[(int)Settings.language];
                state.pressedSprite = downSprites[(int)Settings.language];
                but.spriteState = state;
            }
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = sprites[(int)Settings.language];
            if (downSprites.Length > 0)
            {
                // Outside UI, the Buttons component holds the up and down sprites instead.
                Buttons but = GetComponent<Buttons>();
                but.up = sprites[(int)Settings.language];
                but.down = downSprites[(int)Settings.language];
            }
        }

    }
}
