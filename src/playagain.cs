/*
 * Restarts the game by reloading the active scene by its build index, which resets all of the
 * scene's state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class playagain : MonoBehaviour //resets game
{
    public void OnMouseClick()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
}
