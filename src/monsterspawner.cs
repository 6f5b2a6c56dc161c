/*
 * Places 100 monsters when the scene loads, each randomly one of two prefabs, with each prefab at
 * its own fixed height.
 */
using UnityEngine;

public class monsterspawner : MonoBehaviour
{
    public GameObject monster1;
    public GameObject monster2;
    private int monsternum;
    private float spawncounter;
    public float minx;
    public float maxx;

    void Awake()
    {
        for (int i = 0; i < 100; i++)
        {
            // Integer Random.Range excludes its upper bound, so monsternum is 1 or 2.
            monsternum = Random.Range(1,3);
            if(monsternum == 1)
            {
                GameObject mon1 = Instantiate(monster1);
                float chooserand = Random.Range(minx, maxx);
                // X is the index times a random factor, so gaps widen along the row; for example,
                // i=9 with a factor of 5 gives x=50.
                mon1.transform.position = new Vector2((i+1) * chooserand, -2.1f);
            }
            else if (monsternum == 2)
            {
                GameObject mon2 = Instantiate(monster2);
                float chooserand = Random.Range(minx, maxx);
                mon2.transform.position = new Vector2((i + 1) * chooserand, 2);
            }
        }
    }
}
