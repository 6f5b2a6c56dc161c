using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the player; each monster trigger adds one infection level.
/// </summary>
public class infection : MonoBehaviour //infection
{

    public GameManager gm;
    private GameManager gms;

    // Start is called before the first frame update
    void Start()
    {
        gms = gm.GetComponent<GameManager>();
    }

    void OnTriggerEnter2D(Collider2D collision) //what happens when player hits monster?
    {
        // Tag must match exactly; any other trigger is ignored here.
        if (collision.tag == "monster") //when player collides with monster, infection rises
        {
            // A fifth hit reaches 5, which GameManager turns into Death.
            gm.infection = gm.infection + 1;
        }
    }
}
