/*
 * Ends the mission after 20 seconds of scaled time by loading scene 14 from the build list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MissionCounter : MonoBehaviour
{
    public float elapsedTime;

    void Update()
    {
        elapsedTime += Time.deltaTime;
        
        if(elapsedTime >= 20)
        {
            NewGameBtn();
        }
    }
    
    public void NewGameBtn()
    {
        SceneManager.LoadScene(14);
    }
}
