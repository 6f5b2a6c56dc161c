/*
 * Switches to the scene named main when OnMouseClick is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class mainmenu : MonoBehaviour //loads main menu
{
    public void OnMouseClick()
    {
        SceneManager.LoadScene("main");
    }
}
