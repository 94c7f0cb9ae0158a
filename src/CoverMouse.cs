/*
 * Moves a circular paddle after one claimed touch and keeps it inside the box of content. Update
 * records which finger owns the paddle, turns that finger's screen position into a world target,
 * then clamps the target so the whole circle stays in content's collider box. FixedUpdate moves
 * the Rigidbody2D to that target. While Pause.pause is set, the target is not updated and the
 * paddle does not move. In vsBot mode the top paddle disables itself.
 */
using UnityEngine;

public class CoverMouse : MonoBehaviour {
    public GameObject content;
    private Vector2 position;
    private Vector2 center;
    /// <summary>
    /// The half-extents used for clamping come from content's BoxCollider2D size, which is read
    /// again on every access.
    /// </summary>
    private Vector2 size
    {
        get
        {
            return content.GetComponent<BoxCollider2D>().size;
        }
    }
    private float radius
    {
        get
        {
            return GetComponent<CircleCollider2D>().radius;
        }
    }
    public bool top;
    /// <summary>
    /// Takes a vector relative to the parent and stores it as the target by adding the parent's
    /// localPosition. The next Update still clamps it before FixedUpdate moves there.
    /// </summary>
    public void SetPosition(Vector2 vector)
    {
        Vector2 parentPos = transform.parent.localPosition;
        position = vector + parentPos;
    }
    // Use this for initialization
    void Start () {
        // -1 means no finger owns the paddle; touch fingerIds are compared against it.
        myTouch = -1;
        center = new Vector2(content.transform.position.x, content.transform.position.y);
        position = GetComponent<Rigidbody2D>().position;
        // With a bot playing, the top paddle turns this component off, so its Update and
        // FixedUpdate stop running.
        if (Settings.vsBot && top)
        {
            enabled = false;
        }
    }
    private int myTouch;
    // Update is called once per frame
    void Update () {
        foreach (Touch touch in Input.touches)
        {
            switch (touch.phase)
            {
                case TouchPhase.Began:
                    if (myTouch == -1)
                    {
                        Vector3 screenPoint = touch.position;
                        // If the touch ray hits any 3D collider, Update returns at once, so this
                        // frame neither handles the remaining touches nor clamps the target.
                        if (Physics.Raycast(Camera.main.ScreenPointToRay(screenPoint)))
                            return;
                        Vector2 origin = new Vector2(Camera.main.ScreenPointToRay(screenPoint).origin.x, Camera.main.ScreenPointToRay(screenPoint).origin.y);
                        Vector2 direction = new Vector2(Camera.main.ScreenPointToRay(screenPoint).direction.x,
                                                        Camera.main.ScreenPointToRay(screenPoint).direction.y);
                        RaycastHit2D[] hits = Physics2D.RaycastAll(origin, direction);
                        foreach (RaycastHit2D hit in hits)
                        {
                            // Only a touch that starts on content claims the paddle, and it stays
                            // claimed until that finger ends or is canceled.
                            if(hit.collider != null && hit.transform.gameObject == content)
                            {
                                myTouch = touch.fingerId;
                                break;
                            }
                        }
                    }
                    break;
                case TouchPhase.Ended:
                case TouchPhase.Canceled:
                    if (touch.fingerId == myTouch)
                    {
                        myTouch = -1;
                    }
                    break;
                default:
                    if(Pause.pause)
                    {
                        return;
                    }
                    if(touch.fingerId == myTouch)
                    {
                        // ScreenToWorldPoint returns a Vector3; assigning it to the Vector2 target
                        // drops z.
                        position = Camera.main.ScreenToWorldPoint(touch.position);
                    }
                    break;
            }
        }
        if(Pause.pause)
        {
            return;
        }
        // Keeps the whole circle inside content's box. With center (0,0), size (4,8) and radius
        // 0.5, x is held to -1.5..1.5 and y to -3.5..3.5.
        if (position.x > center.x + size.x / 2 - radius)
            position.x = center.x + size.x / 2 - radius;
        if (position.x < center.x - size.x / 2 + radius)
            position.x = center.x - size.x / 2 + radius;
        if (position.y > center.y + size.y / 2 - radius)
            position.y = center.y + size.y / 2 - radius;
        if (position.y < center.y - size.y / 2 + radius)
            position.y = center.y - size.y / 2 + radius;
    }
    void FixedUpdate()
    {
        if (Pause.pause)
        {
            return;
        }
        GetComponent<Rigidbody2D>().MovePosition(position);
    }
}
