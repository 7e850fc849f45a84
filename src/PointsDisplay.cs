using UnityEngine;
using UnityEngine.UI;
using System;
using SmartLocalization;

/// <summary>
/// Shows the translated points label followed by a fixed X.
/// </summary>
public class PointsDisplay : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        // Language is switched first so "Statistics.Points" is looked up in the system language.
        LanguageManager languageManager = LanguageManager.Instance;

        // change current language to the system's language if the language is supported
        SmartCultureInfo systemLanguage = languageManager.GetSupportedSystemLanguage();
        if (systemLanguage != null && LanguageManager.Instance.IsLanguageSupported(systemLanguage.languageCode))
        {
            languageManager.ChangeLanguage(systemLanguage.languageCode);
        }
		String localizedKeyText = LanguageManager.Instance.GetTextValue("Statistics.Points");


		gameObject.GetComponent<Text>().text = localizedKeyText + "X";

	}
}
