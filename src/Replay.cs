/*
 * Ignores its argument and reloads the level name saved under LastScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Replay : MonoBehaviour
{
    public void NewGameBtn(string newGame)
    {
        string lastScene = PlayerPrefs.GetString("LastScene");
        SceneManager.LoadScene(lastScene);
    }
}
