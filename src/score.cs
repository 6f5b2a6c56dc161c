/*
 * Each time this object's trigger touches an object tagged score, adds a point and refreshes the
 * on-screen score.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour //score

{
    public GameManager gm;
    private GameManager gms;

    void Start()
    {
        // Gets the GameManager on gm's own GameObject.
        gms = gm.GetComponent<GameManager>();
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "score")
        {
            gms.score = gms.score +1;
            gms.scoretxt.text = "Score: " + gms.score;
        }
    }
}
