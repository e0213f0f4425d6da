/*
 * Holds the current run's score and money, shows them on screen, saves both to PlayerPrefs on
 * every change, and loads the losing scene when the player dies.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameControl : MonoBehaviour
{ 
    public Text scoreText;
    public Text moneyText;
    public Text gameOverText;
    private int playerScore;
    private int playerMoney;

    public void AddScore()
    {
        playerScore++;
        // The score is written under RecentHighscore here and under Highscore through
        // SaveHighscore, and GlobalControl later reads Highscore as the last run's score.
        PlayerPrefs.SetInt("RecentHighscore", playerScore);
        scoreText.text = playerScore.ToString();

        SaveHighscore();
    }

    public void AddMoney()
    {
        playerMoney++;
        moneyText.text = "$" + playerMoney;

        SaveMoney();
    }

    public void PlayerDied()
    {
        gameOverText.enabled = true;
        NewGameBtn();
    }

    void NewGameBtn()
    {
        SceneManager.LoadScene("You Lose");
    }

    public void SaveMoney()
    {
        PlayerPrefs.SetInt ("PlayerMoney", playerMoney);
    }

    public void SaveHighscore()
    {
        PlayerPrefs.SetInt ("Highscore", playerScore);
    }
}
