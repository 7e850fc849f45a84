/*
 * Shows the current game mode's localised name in this object's Text: it switches to the system
 * language when supported, then looks up "GameMode." plus the mode's enum name, e.g.
 * "GameMode.Timeless".
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class GameModeText : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
          LanguageManager languageManager = LanguageManager.Instance;

            // change current language to the system's language if the language is supported
            SmartCultureInfo systemLanguage = languageManager.GetSupportedSystemLanguage ();
            if (systemLanguage != null && LanguageManager.Instance.IsLanguageSupported (systemLanguage.languageCode)) {
                languageManager.ChangeLanguage (systemLanguage.languageCode);
            }



        Text gameModeText = gameObject.GetComponent<Text>();
		GameData gameData = GameObject.Find("GameData").GetComponent<GameData>();
        // The key follows the enum's names, so renaming a GameMode value needs a matching
        // localisation key.
        string gameModeName = gameData.gameMode.ToString();
        string localizedGameModeName = LanguageManager.Instance.GetTextValue("GameMode." + gameModeName);

        gameModeText.text = localizedGameModeName;


    }
}
