/*
 * Fills the rule introduction screen for the rule at GameData.currentStartRule: a numbered
 * announcement, the localised description and joke, and the rule's picture. Awake sets the
 * language before Start reads any localised text.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using SmartLocalization;

public class RuleDisplayController : MonoBehaviour
{

    public Text ruleNumber;
	public Text ruleText;
    public Text jokeText;
    public Image image;

    void Awake()
    {

        LanguageManager languageManager = LanguageManager.Instance;

        // change current language to the system's language if the language is supported
        SmartCultureInfo systemLanguage = languageManager.GetSupportedSystemLanguage();
        if (systemLanguage != null && LanguageManager.Instance.IsLanguageSupported(systemLanguage.languageCode))
        {
            languageManager.ChangeLanguage(systemLanguage.languageCode);
        }
    }

    // Use this for initialization
    void Start()
    {
        RulesController rulesController = GameObject.Find("Rules").GetComponent<RulesController>();
        GameData gameData = GameObject.Find("GameData").GetComponent<GameData>();
        // currentStartRule is used directly as an index into rulesController.rules, so it must be
        // below that array's length.
        int ruleNumber = gameData.currentStartRule;


        Rule rule = rulesController.rules[ruleNumber].GetComponent<Rule>();
        
        // The announcement is 1-based: start rule 0 is shown as 1.
        String announcement = String.Format(LanguageManager.Instance.GetTextValue("Rule.Announcement"),ruleNumber+1);


        this.ruleNumber.text = announcement;
		ruleText.text = LanguageManager.Instance.GetTextValue(rule.ruleKey + ".Description");
        jokeText.text = LanguageManager.Instance.GetTextValue(rule.ruleKey + ".Joke").ToUpper();
        // The picture is optional; when image is set, the rule's visualization must be set too.
        if (image != null)
        {
            image.sprite = rule.visualization.sprite;
        }



    }
}
