/*
 * Keeps a 2D puck in play: each physics step caps its speed, and once play has started, the puck
 * is moved to a fixed spot after lingering over seven seconds in one half. The static time counts
 * seconds above y zero as positive and below as negative, restarting when the puck changes half;
 * start holds this off until the first collision.
 */
using UnityEngine;

public class Puck : MonoBehaviour {
    private void Awake()
    {
        time = 0.0f;
        start = true;
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        start = false;
    }

    private void Update()
    {
        if (Pause.pause || start)
            return;
        
        if (Mathf.Abs(time) > 7.0f)
        {
            
            // Positive time means it lingered in the upper half, so it restarts in the lower one;
            // negative time mirrors this.
            if (time > 0.0f)
            {
                transform.localPosition = new Vector3(0.0f, -1.6f, 0.0f);
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                time = 0.0f;
            }
                
            else
            {
                transform.localPosition = new Vector3(0.0f, 1.6f, 0.0f);
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
                time = 0.0f;
            }
                
        }

        if (transform.localPosition.y > 0.0f)
        {
            if(time < 0.0f)
            {
                time = 0.0f;
            }
            else
            {
                time += Time.deltaTime;
            }
        }
           

        if (transform.localPosition.y < 0.0f)
        {
            if (time > 0.0f)
            {
                time = 0.0f;
            }
            else
            {
                time -= Time.deltaTime;
            }
        }
    }

    void FixedUpdate()
    {
        float speed = Vector2.Distance(Vector2.zero, GetComponent<Rigidbody2D>().velocity);
        if (speed > Constants.PUCK_SPEEDS[(int)Settings.speed])
        {
            // Rescales to the cap while keeping direction; for example, a velocity of (6, 8) with
            // a cap of 5 becomes (3, 4).
            GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity * Constants.PUCK_SPEEDS[(int)Settings.speed]/ speed;
        }
    }

    public static float time;
    public static bool start;
}
