using UnityEngine;

public class monster : MonoBehaviour
{
    /// <summary>
    /// Two monsters overlapping destroy themselves, so overlapping spawns thin out.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collisionInfo) //monster collision with other monsters
    {
        if (collisionInfo.tag == "monster")
        {
            Destroy(gameObject); //destroys object (for garbage collector and constant spawning)
        }
        else
        {
            return;
        }
    }
}
