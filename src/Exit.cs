/*
 * Quits the application from a button, and the editor ignores Application.Quit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Exit : MonoBehaviour
{
    public void NewGameBtn()
    {
        Application.Quit();
    }
}
