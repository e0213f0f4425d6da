/*
 * Setting the time scale to zero freezes every deltaTime-driven movement and timer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
    
    public void OnTap()
    {
        Time.timeScale = 0f;

        if (Input.touchCount > 0)
        {
            return;
        }
    }
}
