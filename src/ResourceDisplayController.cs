/*
 * Chooses once, at Start, which counter this object runs: Timeless and TimelessExpert show the
 * remaining error allowance, every other mode runs the countdown timer. TimerBehavior and
 * ErrorCounterBehavior must both sit on this object.
 */
using UnityEngine;


public class ResourceDisplayController : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GameData gameData = GameObject.Find("GameData").GetComponent<GameData>();
        switch (gameData.gameMode)
        {
            case GameMode.Timeless:
            case GameMode.TimelessExpert:
                gameObject.GetComponent<TimerBehavior>().enabled = false;
                gameObject.GetComponent<ErrorCounterBehavior>().enabled = true;
                break;
            default:
                gameObject.GetComponent<TimerBehavior>().enabled = true;
                gameObject.GetComponent<ErrorCounterBehavior>().enabled = false;
                break;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }
}
