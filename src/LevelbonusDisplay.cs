using UnityEngine;
using UnityEngine.UI;
using System;
using SmartLocalization;

/// <summary>
/// Shows the translated level bonus label with one point per cleared rule set.
/// </summary>
public class LevelbonusDisplay : MonoBehaviour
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
		// currentStartRule is appended as the bonus; GameController raises it on each win and the
		// menus reset it to 0.
		String localizedKeyText = LanguageManager.Instance.GetTextValue("Statistics.Levelbonus");
		/* one level bonus per level */


		gameObject.GetComponent<Text>().text = localizedKeyText + gameData.currentStartRule;

	}
}
