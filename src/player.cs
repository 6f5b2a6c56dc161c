using UnityEngine;

/// <summary>
/// Jumps on mouse release and reacts to death and powerup triggers.
/// </summary>
public class player : MonoBehaviour
{
public float force = 300f; //force of jump
    public GameManager gm;
    private GameManager gms;


    void Start()
    {
        gms = gm.GetComponent<GameManager>();
    }

    void Update()
    {
        // Fires on button release, once per click, not while held.
        if (Input.GetButtonUp("Fire1")) //LMB = jump (can edit button)
        {
            GetComponent<Rigidbody2D>().AddForce(Vector2.up * force); //forces player up
        }
    }

    void OnTriggerEnter2D(Collider2D collision) //what happens when player hits obstacle?
    {
        // A "death" tag ends the game at once regardless of infection.
        if (collision.gameObject.tag == "death") //hit obstacle
        {
            gms.Death();
        }
        else if (collision.gameObject.tag == "powerup") //hit powerup
        {
            // Each powerup adds one heart; GameManager reads heart values 1 to 5 for care tips.
            gms.heart = gms.heart + 1;
            Destroy(collision.gameObject);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Same push as the click, for callers outside Update.
    /// </summary>
    public void Jump()
    {
        GetComponent<Rigidbody2D>().AddForce(Vector2.up * force); //forces player up
    }
}
