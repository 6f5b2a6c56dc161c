using UnityEngine;

/// <summary>
/// Spawns a heal prefab at the fire point on each space press.
/// </summary>
public class shoot : MonoBehaviour //collectible
{

    public Transform firepoint;
    public GameObject healprefab;

    void Update()
    {

        if (Input.GetKeyDown("space"))
        {
            Shoot();
        }
    }

    public void Shoot()
    {
        Instantiate(healprefab, firepoint.position, firepoint.rotation); //makes spawn at specific position specified above
    }
}
