using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Moves left at GameManager's scroll speed, taken every frame.
/// </summary>
public class scrollingobject : MonoBehaviour

{
    public float scrollspeed = -2f; //amount of velocity to add to the monsters (in x direction of left)
    private Rigidbody2D rb2d; //for access to velocity
    public GameManager gm;
    private GameManager gms;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        rb2d.velocity = new Vector2(scrollspeed, 0);
    }

    void Update()
    {
        rb2d.velocity = new Vector2(gm.scrollspeed, 0);
    }
}
