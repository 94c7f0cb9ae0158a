using UnityEngine;

/// <summary>
/// Holds the body still while Pause.pause is set and gives its motion back when the pause ends.
/// </summary>
public class PauseObjects : MonoBehaviour {

    Vector2 velocity;
    bool held;

    void FixedUpdate()
    {
        Rigidbody2D body = GetComponent<Rigidbody2D>();
        if (Pause.pause)
        {
            if (!held)
                velocity = body.velocity;
            held = true;
            body.velocity = Vector2.zero;
        }
        else if (held)
        {
            held = false;
            body.velocity = velocity;
        }
    }

    /// <summary>
    /// Puts the object at rest at that local position; paused is true when the game pauses from
    /// here (the GOAL after a point), so the object stays held until the pause ends. A paddle's
    /// CoverMouse target goes there too, or the paddle would slide back.
    /// </summary>
    public void ResetPos(Vector2 position, bool paused)
    {
        transform.localPosition = position;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        velocity = Vector2.zero;
        held = paused;
        CoverMouse cover = GetComponent<CoverMouse>();
        if (cover != null)
            cover.SetPosition(position);
    }
}
