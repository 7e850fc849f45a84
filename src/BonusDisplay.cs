using UnityEngine;
using UnityEngine.UI;
using System;
using SmartLocalization;

/// <summary>
/// Shows the translated bonus label with the bonus earned this round.
/// </summary>
public class BonusDisplay : MonoBehaviour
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

        // Language is switched above before reading labels, so the label comes out translated.
        GameData gameData = GameObject.Find("GameData").GetComponent<GameData>();
		String localizedKeyText = LanguageManager.Instance.GetTextValue("Statistics.Bonus");
		int bonusPoints = 0;

		// no errors made: 2 Points
		if(gameData.errorsMade == 0)
		{
			bonusPoints += 2;
		}



		// The number is appended straight after the label, e.g. label followed by 2.
		gameObject.GetComponent<Text>().text = localizedKeyText + bonusPoints;

	}
}
