/*
 * Loads the scene whose name the button passes in.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Play : MonoBehaviour
{
    public void NewGameBtn(string newGame)
    {
        SceneManager.LoadScene(newGame);
    }
}
