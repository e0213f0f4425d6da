/*
 * Shows one randomly chosen fact text when the scene starts, by drawing a number and enabling the
 * text whose range contains it.
 */
using UnityEngine;
using UnityEngine.UI;

public class FactManager : MonoBehaviour
{
    public int factCount;
    public Text fact1;
    public Text fact2;
    public Text fact3;
    public Text fact4;
    public Text fact5;
    public Text fact6;
    public Text fact7;
    public Text fact8;
    public Text fact9;
    public Text fact10;
    public Text fact11;
    public Text fact12;
    public Text fact13;

    void Start()
    {
        // The integer overload excludes its upper bound, so factCount runs from 1 to 349.
        factCount = Random.Range (1, 350);

        if(factCount <= 25)
        {
            fact1.enabled = true;
        }
       
        else if(factCount <= 50 && factCount > 25)
        {
            fact2.enabled = true;
        }

        else if(factCount <= 75 && factCount > 50)
        {
            fact3.enabled = true;
        }

        else if (factCount <= 100 && factCount > 75)
        {
            fact4.enabled = true;
        }

        else if (factCount <= 150 && factCount > 100)
        {
            fact5.enabled = true;
        }

        else if (factCount <= 175 && factCount > 150)
        {
            fact6.enabled = true;
        }

        else if (factCount <= 200 && factCount > 175)
        {
            fact7.enabled = true;
        }

        else if (factCount <= 225 && factCount > 200)
        {
            fact8.enabled = true;
        }

        else if (factCount <= 250 && factCount > 225)
        {
            fact9.enabled = true;
        }

        else if (factCount <= 275 && factCount > 250)
        {
            fact10.enabled = true;
        }

        else if (factCount <= 300 && factCount > 275)
        {
            fact11.enabled = true;
        }

        else if (factCount <= 325 && factCount > 300)
        {
            fact12.enabled = true;
        }

        else
        {
            fact13.enabled = true;
        }
    }
}
