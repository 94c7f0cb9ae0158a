/*
 * At Start, picks the pause button's sprites by table: Cosmos gets the air pair and any other
 * table gets the non-air pair, set on both the renderer and the Buttons up and down sprites.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour {

    public Sprite airUp;
    public Sprite airDown;
    public Sprite notAirUp;
    public Sprite notAirDown;

	// Use this for initialization
	void Start () {
        if (Settings.table == Settings.Table.Cosmos)
        {
            GetComponent<SpriteRenderer>().sprite = airUp;
            GetComponent<Buttons>().down = airDown;
            GetComponent<Buttons>().up = airUp;
        }
        else
        {
            GetComponent<SpriteRenderer>().sprite = notAirUp;
            GetComponent<Buttons>().down = notAirDown;
            GetComponent<Buttons>().up = notAirUp;
        }
	}
}
