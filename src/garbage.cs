using UnityEngine;

/// <summary>
/// Destroys anything that enters its trigger, so off-screen objects are removed.
/// </summary>
public class garbage : MonoBehaviour //GARBAGE COLLECTOR
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        Destroy(collision.gameObject); //destroys objects to save memory
    }
}
