/*
 * Runs the game's infection, healing and game-over state. Other scripts feed it: hitting a monster
 * raises infection, a powerup raises heart, and a score trigger raises score, while scrolling
 * objects read scrollspeed every frame. Update turns the infection level into a speed and a
 * symptom message, then applies one heal per new heart value. Death shows the game-over panel and
 * switches off the player and the four spawners.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour

{
    /// <summary>
    /// Leftward speed in units per second; more negative is faster, going from -2 at the start to
    /// -6 at infection 4.
    /// </summary>
    public float scrollspeed = -2f;
    public int score;
    public Text scoretxt;
    public Image over;
    public Button again;
    public Button tomenu;
    public Text title;
    public Text finscoretxt;
    public int infection;
    public Text learning;
    public int heart;
    private int healed;

    public GameObject player;
    public GameObject obspawn;
    public GameObject topspawn;
    public GameObject monspawn;
    public GameObject powerspawn;

    void Start()
    {
        // Game-over widgets start hidden; Death turns each of these back on.
        over.enabled = false;
        again.enabled = false;
        tomenu.enabled = false;
        title.enabled = false;
        finscoretxt.enabled = false;
        again.gameObject.SetActive(false);
        tomenu.gameObject.SetActive(false);
    }

    void Update()
    {
        // Levels 1 to 4 each set a fixed speed and symptom text every frame; level 5 ends the
        // game, and any other value leaves speed unchanged.
        if(infection == 1)
        {
            scrollspeed = -3f;
            learning.text = "Redness, soreness, and swelling of the injury site.";
        }
        else if(infection == 2)
        {
            scrollspeed = -4f;
            learning.text = "Fever over 101.";
        }
        else if (infection == 3)
        {
            scrollspeed = -5f;
            learning.text = "Green, cloudy, and malodorous drainage.";
        }
        else if (infection == 4)
        {
            scrollspeed = -6f;
            learning.text = "Increasing or continual pain from the injury site.";
        }
        else if (infection == 5){
            Death();
        }
        // The infection block above runs first each frame, so a heal's speed change only holds
        // until the next frame reads the lowered infection. Example: at infection 3 (speed -5),
        // heart becoming 1 gives speed -4 and infection 2, and next frame level 2 sets -4 again.
        if(scrollspeed <= -2f && heart != healed)
        {
            // Each new heart value heals once: infection one lower and 1 added to speed.
            healed = heart;
            if(heart == 1)
            {
                scrollspeed = scrollspeed + 1;
                learning.text = "Keep clean using clean water and a wash cloth.";
                infection = infection - 1;
            }
            else if (heart == 2)
            {
                scrollspeed = scrollspeed + 1;
                learning.text = "Apply an antibiotic ointment such as polysporin.";
                infection = infection - 1;
            }
            else if (heart == 3)
            {
                scrollspeed = scrollspeed + 1;
                learning.text = "Keep injury covered to stay protected and change or clean the covering once a day.";
                infection = infection - 1;
            }
            else if (heart == 4)
            {
                scrollspeed = scrollspeed + 1;
                learning.text = "Take antibiotic medication if prescribed by a doctor.";
                infection = infection - 1;
            }
            else if (heart == 5)
            {
                scrollspeed = scrollspeed + 1;
                learning.text = "Write down any symptoms you are having and talk to an adult if they concern you.";
                infection = infection - 1;
            }
        }
    }

    /// <summary>
    /// Called by the player on hitting a death object, and by Update at infection 5; it writes the
    /// final score before turning off the spawners.
    /// </summary>
    public void Death()
    {
        over.enabled = true;
        again.enabled = true;
        tomenu.enabled = true;
        title.enabled = true;
        finscoretxt.enabled = true;
        again.gameObject.SetActive(true);
        tomenu.gameObject.SetActive(true);
        finscoretxt.text = "Score: " + score;
        player.gameObject.SetActive(false);
        learning.enabled = false;
        obspawn.gameObject.SetActive(false);
        topspawn.gameObject.SetActive(false);
        monspawn.gameObject.SetActive(false);
        powerspawn.gameObject.SetActive(false);
    }
}
