/*
 * Once at Start, scales this object's y position by the background's y scale; for example, 2
 * scaled by 1.5 gives 3.
 */
using UnityEngine;

public class ResizeManager : MonoBehaviour {

    public GameObject background;

	// Use this for initialization
	void Start () {
        Vector3 pos = transform.position;
        transform.position = new Vector3(pos.x, pos.y * background.transform.localScale.y, pos.z);
	}
}
