using System;
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class InternationalizeText : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        // Switches to the system language first so the lookup below is translated.
        LanguageManager languageManager = LanguageManager.Instance;

        // change current language to the system's language if the language is supported
        SmartCultureInfo systemLanguage = languageManager.GetSupportedSystemLanguage();
        if (systemLanguage != null && LanguageManager.Instance.IsLanguageSupported(systemLanguage.languageCode))
        {
            languageManager.ChangeLanguage(systemLanguage.languageCode);
        }


        Text text = gameObject.GetComponent<Text>();
        // The text set in the editor serves as the localization key and is replaced by its
        // translation.
        String oldText = text.text;
        String localizedText = LanguageManager.Instance.GetTextValue(oldText);

        text.text = localizedText;
    }

}
