using UnityEngine;

/// <summary>
/// Moves a background tile two lengths right once it scrolls past, so two tiles can loop forever.
/// </summary>
public class repeatbackground : MonoBehaviour //loops background
{
    BoxCollider2D groundCol;
    float grlength;

    void Start()
    {
        groundCol = GetComponent<BoxCollider2D>(); //for collider (for repetition mechanism)
        // Collider width is taken as the tile length.
        grlength = groundCol.size.x; //for background length
    }

    void LateUpdate()
    {
        if (transform.position.x < -grlength) //constant scroll
        {
            Reposition();
        }
    }

    void Reposition()
    {
        // Jumps by two lengths to land behind the other tile; this assumes exactly two tiles.
        Vector2 groundOffset = new Vector2(grlength * 2, 0); //by how much background moved
        transform.position = (Vector2)transform.position + groundOffset;
    }
}
