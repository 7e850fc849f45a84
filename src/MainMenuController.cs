/*
 * Resets GameData for a new game when the main menu wakes.
 */
using UnityEngine;


public class MainMenuController : MonoBehaviour
{

    // Use this for initialization
    void Awake()
    {     
        /* initialize gamedata */
        GameObject gameDataObject = GameObject.Find("GameData");
        GameData gameData = gameDataObject.GetComponent<GameData>();
        // Reassigning the mode reruns its setter, restoring that mode's default time or error
        // allowance.
        gameData.gameMode = gameData.gameMode;
        gameData.errorsMade = 0;
        gameData.currentStartRule = 0;

    }


}
