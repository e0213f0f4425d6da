/*
 * Merges the finished run into the totals kept across runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlobalControl : MonoBehaviour
{
    public Text moneyText;
    public Text highscore;
    public int money;
    public int kills;
    public int mostKills;

    public void Start()
    {
        Debug.Log(PlayerPrefs.GetInt("PlayerMoney"));
        money = PlayerPrefs.GetInt("AllMoney");
        kills = PlayerPrefs.GetInt("Highscore");
        mostKills = PlayerPrefs.GetInt("HighestScore");
        Money();
    }

    public void RenderMoney()
    {
    }

    /// <summary>
    /// The run's money is added to the saved total, so 10 stored plus 3 earned gives 13. The run
    /// keys are then deleted so that reloading this scene doesn't add them twice, and a run score
    /// above HighestScore replaces it.
    /// </summary>
    public void Money()
    {
        if(kills > mostKills)
        {
            mostKills = kills;
            PlayerPrefs.SetInt("HighestScore" , mostKills);
        }

        money += PlayerPrefs.GetInt ("PlayerMoney");
        PlayerPrefs.SetInt("AllMoney", money);
        moneyText.text = money.ToString();
        highscore.text = mostKills.ToString();
        PlayerPrefs.DeleteKey ("PlayerMoney");
        PlayerPrefs.DeleteKey ("Highscore");
    }
}
