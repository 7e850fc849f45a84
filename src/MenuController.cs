/*
 * Button handlers for the menus: start a game, go on to the next rule, cycle the game mode and
 * open the tutorial. Each finds the persistent GameData object by name and edits it before a scene
 * load; some also report to Unity Analytics.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Analytics;
using SmartLocalization;


public class MenuController : MonoBehaviour
{

    public void StartNewGame()
    {
        GameData gameData = GameObject.Find("GameData").GetComponent<GameData>();
        // A new game starts from the first rule with no errors; time and errorsAllowed keep their
        // current values.
        gameData.currentStartRule = 0;
        gameData.errorsMade = 0;
        Application.LoadLevel("GameScene");

        string eventName = "startGame";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("version", GameData.version);
        eventData.Add("gameMode", gameData.gameMode.ToString());
        Analytics.CustomEvent(eventName, eventData);
    }

    /// <summary>
    /// adds more time and changes the scene to the rule introduction
    /// </summary>
    public void ShowNextRule()
    {
        GameData gameData = GameObject.Find("GameData").GetComponent<GameData>();
        // Seconds left from the last round carry forward, since TimerBehavior writes the remaining
        // time into gameData.time.
        gameData.time += 15;
        // Errors made are spent from the allowance: with 7 allowed and 2 made, the next round
        // allows 5 and starts at 0 made.
        gameData.errorsAllowed -= gameData.errorsMade;
        gameData.errorsMade = 0;
        Application.LoadLevel("RuleIntroduction");
    }

	public void StartGameScene()
	{
		Application.LoadLevel("GameScene");
	}

	public void ChangeGameMode(Text gameModeText)
	{
		GameData gameData = GameObject.Find("GameData").GetComponent<GameData>();
		GameMode oldGameMode = gameData.gameMode;
		string eventName = "changeGameMode";
		Dictionary<string, object> eventData = new Dictionary<string, object>();

        eventData.Add("version", GameData.version);
        // The event records the mode being left, since it is logged before the change.
        eventData.Add("gameMode", gameData.gameMode.ToString());
		

		Analytics.CustomEvent(eventName, eventData);


		// Steps to the next enum value; Hard wraps round to Timeless.
		GameMode newGameMode = (GameMode)((int)oldGameMode + 1);
		if(oldGameMode == GameMode.Hard)
			newGameMode = GameMode.Timeless;

		gameData.gameMode = newGameMode;

		LanguageManager languageManager = LanguageManager.Instance;

        // change current language to the system's language if the language is supported
        SmartCultureInfo systemLanguage = languageManager.GetSupportedSystemLanguage();
        if (systemLanguage != null && LanguageManager.Instance.IsLanguageSupported(systemLanguage.languageCode))
        {
            languageManager.ChangeLanguage(systemLanguage.languageCode);
        }

        gameModeText.text = LanguageManager.Instance.GetTextValue("GameMode." + newGameMode.ToString());
	}

    public void ShowTutorial()
    {
        Application.LoadLevel("Tutorial1");
    }
}
