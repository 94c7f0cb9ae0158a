/*
 * On Awake, picks the sprite for the saved table; sprites must follow the Table order Hockey,
 * Football, Cosmos.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpriteChange : MonoBehaviour {

    public Sprite[] sprites;
    public bool isSprite = true;

	// Use this for initialization
	void Awake () {

        if (isSprite)
            GetComponent<SpriteRenderer>().sprite = sprites[(int)Settings.table];
        else
            GetComponent<Image>().sprite = sprites[(int)Settings.table];
    }
}
