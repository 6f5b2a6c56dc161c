/*
 * Closes the application when OnMouseClick is invoked.
 */
using UnityEngine;

public class exit : MonoBehaviour //exits game
{
    public void OnMouseClick()
    {
        Application.Quit();
    }
}
