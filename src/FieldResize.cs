/*
 * Once at Start, sets the collider width to the rect width divided by 50 (a width of 500 gives 10)
 * and keeps its height.
 */
using UnityEngine;

public class FieldResize : MonoBehaviour {

    public bool top;
    public RectTransform rt;
    int height;
    BoxCollider2D bc;

	// Use this for initialization
	void Start () {
        GetComponent<BoxCollider2D>().size = new Vector2(rt.rect.width / 50.0f, GetComponent<BoxCollider2D>().size.y);
	}
}
