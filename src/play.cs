/*
 * Loads the scene named game when OnMouseClick is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class play : MonoBehaviour //scene switcher
{
    public void OnMouseClick()
    {
        SceneManager.LoadScene("game");
    }
}
