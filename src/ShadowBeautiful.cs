/*
 * Pulses a sprite's alpha between 0.3 and 1 at one unit per second.
 */
using UnityEngine;

public class ShadowBeautiful : MonoBehaviour {

    const float SPEED = 1.0f;
    SpriteRenderer sRenderer;
    float speed = SPEED;

	// Use this for initialization
	void Start () {
        sRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
        Color col = sRenderer.color;
        // A step that would leave the range only reverses direction, leaving alpha unchanged for
        // that frame.
        if(col.a + speed * Time.deltaTime > 1.0f)
        {
            speed = -SPEED;
        }
        else if(col.a + speed * Time.deltaTime < 0.3f)
        {
            speed = SPEED;
        }
        else
        {
            col.a += speed * Time.deltaTime;
        }
        sRenderer.color = col;
	}
}
