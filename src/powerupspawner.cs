/*
 * Places 100 powerups at height 3 when the scene loads, one every 30 units from x=0 to x=2970.
 */
using UnityEngine;

public class powerupspawner : MonoBehaviour
{
    public GameObject powerup;

    void Awake()
    {
        for (int i = 0; i < 100; i++)
        {
            GameObject pu = Instantiate(powerup);
            pu.transform.position = new Vector2(i * 30, 3);
        }
    }
}
