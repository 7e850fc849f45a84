/*
 * Shows the counter for the current mode: remaining errors in Timeless and TimelessExpert,
 * otherwise GameData.time as whole seconds, and redraws whenever GameData changes mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerDisplay : MonoBehaviour
{
    private GameData gameData;
    // Use this for initialization
    void Awake()
    {
        gameData = GameObject.Find("GameData").GetComponent<GameData>();
        //subscribe change game mode method (to update timer or errors)
        gameData.changeGameModeDelegate += ChangeGameMode;
        ChangeGameMode(gameData.gameMode);
    }

    private void ChangeGameMode(GameMode newGameMode)
    {
        int ticksLeft = 0;
        switch (newGameMode)
        {
            case GameMode.Timeless:
            case GameMode.TimelessExpert:
                ticksLeft = gameData.errorsAllowed - gameData.errorsMade;
                break;
            default:
                ticksLeft = (int)gameData.time;
                break;
        }
        gameObject.GetComponent<Text>().text = ticksLeft + "";

    }

    void OnDestroy()
    {
        // GameData survives scene loads, so unsubscribing keeps it from calling this destroyed
        // component.
        gameData.changeGameModeDelegate -= ChangeGameMode;
    }
}
