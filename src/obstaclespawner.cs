/*
 * Lays out 100 obstacles when the scene loads, 10 units apart from x=0 to x=990.
 */
using UnityEngine;

public class obstaclespawner : MonoBehaviour //obstacle spawning
{
    public GameObject obstacle;
    public float miny;
    public float maxy;

    void Awake()
    {
        for (int i = 0; i < 100; i++)
        {
            GameObject obs = Instantiate(obstacle); //instantiates object
            // Float Range can return either bound, so the height falls between miny and maxy
            // inclusive.
            float chooserand = Random.Range(miny, maxy);
            obs.transform.position = new Vector2(i * 10, chooserand);
        }
    }
}
