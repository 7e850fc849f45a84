using UnityEngine;
using UnityEngine.UI;
using System;
using SmartLocalization;

/// <summary>
/// Shows the translated time-left label with the seconds remaining.
/// </summary>
public class TimeLeftDisplay : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        LanguageManager languageManager = LanguageManager.Instance;

        // change current language to the system's language if the language is supported
        SmartCultureInfo systemLanguage = languageManager.GetSupportedSystemLanguage();
        if (systemLanguage != null && LanguageManager.Instance.IsLanguageSupported(systemLanguage.languageCode))
        {
            languageManager.ChangeLanguage(systemLanguage.languageCode);
        }
        GameData gameData = GameObject.Find("GameData").GetComponent<GameData>();
		String localizedKeyText = LanguageManager.Instance.GetTextValue("Statistics.Timeleft");
		


		// gameData.time holds the whole seconds TimerBehavior last wrote; timeless modes do not
		// update it during play.
		gameObject.GetComponent<Text>().text = localizedKeyText + gameData.time;

	}
}
