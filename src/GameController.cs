/*
 * Runs one round of the shape game. Start puts a random shape prefab on each button and picks the
 * starting rule by counting down from GameData.currentStartRule to the first rule some shape
 * follows, stopping at index 0. Each tap goes to checkRule, which solves or penalises the shape,
 * moves down past rules no shape follows any more, swaps the rule text and decides whether the
 * round is won or lost. Error counts, the start rule and timing are read from and written to the
 * persistent GameData object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using SmartLocalization;
using System.Collections.Generic;
using UnityEngine.Analytics;


public class GameController : MonoBehaviour
{


    private float startTime;
    private float ruleStartTime;
    /// <summary>
    /// Value of gameData.errorsMade when the last ruleFinished event was sent, so each event
    /// reports only the errors made under that rule.
    /// </summary>
    private int errorsMadeTillLastRule;
    /// <summary>
    /// Index into rulesController.rules of the rule now in force; after Start it only moves down.
    /// </summary>
    private int currentRuleArrayIndex;
    /// <summary>
    /// Stays true for the rest of the round, so animateLevelWon and the currentStartRule increment
    /// run at most once.
    /// </summary>
    private bool levelWon;

    /* keep all shapes where the shape name is the shape name (important ot count happening shapes)*/
    public GameObject[] shapes;
    public Button[] buttons;
    public Text ruleText;

    private GameData gameData;
    private RulesController rulesController;
    // Use this for initialization
    void Awake()
    {
        LanguageManager languageManager = LanguageManager.Instance;

        // change current language to the system's language if the language is supported
        SmartCultureInfo systemLanguage = languageManager.GetSupportedSystemLanguage();
        if (systemLanguage != null && LanguageManager.Instance.IsLanguageSupported(systemLanguage.languageCode))
        {
            languageManager.ChangeLanguage(systemLanguage.languageCode);
        }

        startTime = Time.time;
    }

    void Start()
    {
        rulesController = GameObject.Find("Rules").GetComponent<RulesController>();
        gameData = GameObject.Find("GameData").GetComponent<GameData>();


        // The board must be filled before the rule search below, because
        // currentRuleStillApplicable tests the shapes under the buttons.
        initializeBoard();
        currentRuleArrayIndex = gameData.currentStartRule;
        // Example: with currentStartRule 3 and no shape following rules 3 or 2, the index settles
        // on 1; index 0 is kept even when nothing follows it.
        while (!currentRuleStillApplicable() && currentRuleArrayIndex > 0)
        {//find the right starting rule
            currentRuleArrayIndex--;
        }

        Rule rule = rulesController.rules[currentRuleArrayIndex].GetComponent<Rule>();
        ruleText.text = LanguageManager.Instance.GetTextValue(rule.ruleKey + ".Description");
        ruleText.GetComponent<Animator>().SetTrigger("newRuleIn");

        foreach (Button button in buttons)
        {
            button.onClick.AddListener(() => { checkRule(button); });
        }
        errorsMadeTillLastRule = 0;
    }



    public void checkRule(Button button)
    {
        // The tapped shape is the button's third child, the one initializeBoard attached.
        GameObject shape = button.transform.GetChild(2).gameObject;
       
        bool followsRule = rulesController.rules[currentRuleArrayIndex].GetComponent<Rule>().shapeFollowsRule(shape);

        if (followsRule)
        {
            shape.GetComponent<Animator>().SetTrigger("solve");
            // The name Solved marks the shape as done; the else branch below and the win test read
            // it.
            shape.name = "Solved";
        }
        else
        if (!button.transform.GetChild(2).gameObject.name.Contains("Solved"))
        {
            // A miss on a shape already solved costs nothing; any other miss counts one error.
            gameData.errorsMade++;
            shape.GetComponent<Animator>().SetTrigger("wrong");
        }




        // Kept for the ruleFinished event, which reports the rule just left rather than the new
        // one.
        int finishedRuleArrayIndex = currentRuleArrayIndex;
        // Once no shape follows the current rule, the next lower rule takes over.
        while (!currentRuleStillApplicable() && currentRuleArrayIndex > 0)
        {
            currentRuleArrayIndex--;
        }

        Rule rule = rulesController.rules[currentRuleArrayIndex].GetComponent<Rule>();

        // save old rule before change for statistic
        String oldRuleText = ruleText.text;
        String newRuleText = LanguageManager.Instance.GetTextValue(rule.ruleKey + ".Description");
        // A transition happens only when the localised text differs, so consecutive rules with the
        // same description show none.
        if (oldRuleText != newRuleText)
        {
            // Hard and TimelessExpert hide the rule's wording and show only a numbered prompt,
            // 1-based, so index 2 shows as 3.
            if (gameData.gameMode != GameMode.TimelessExpert && gameData.gameMode != GameMode.Hard)
            {
                StartCoroutine(animateNewRule(newRuleText, finishedRuleArrayIndex));
            }
            else
            {// only "Follow the following rules"
				String followRuleText = string.Format(LanguageManager.Instance.GetTextValue("Rule.Follow"), currentRuleArrayIndex+1);

                if (followRuleText != oldRuleText)
                {
                    StartCoroutine(animateNewRule(followRuleText, finishedRuleArrayIndex));                    
                }
            }
        }

        // The round is won only if every button's shape carries the Solved name.
        bool won = true;
        for (int i = 0; i < buttons.Length; i++)
        {
            String shapeName = buttons[i].transform.GetChild(2).gameObject.name;
            if (!shapeName.Equals("Solved"))
            {
                won = false;
                break;
            }
        }

        // The round ends when rule 0 matches no shape or all shapes are solved; currentStartRule
        // advances so the next round starts one rule further, once: taps before LevelWon loads
        // do not win again.
        if (!levelWon && ((!currentRuleStillApplicable() && currentRuleArrayIndex == 0) || won))
        {//found rule set won
            levelWon = true;
            StartCoroutine(animateLevelWon());
            gameData.currentStartRule++;
        }

       




        // Loss comes on the error that takes errorsMade one past errorsAllowed, e.g. the 8th error
        // when 7 are allowed.
        if (gameData.errorsAllowed - gameData.errorsMade == -1)
        {//show level lost
            Application.LoadLevel("Menu");

            string eventName = "levelFinished";
            Dictionary<string, object> eventData = new Dictionary<string, object>();
            eventData.Add("version", GameData.version);
            eventData.Add("time", Time.time - startTime);
            eventData.Add("rule", rulesController.rules[currentRuleArrayIndex].GetComponent<Rule>().ruleKey);
            eventData.Add("ruleIndex", currentRuleArrayIndex);
            eventData.Add("errorsMade", gameData.errorsMade);
            eventData.Add("gameMode", gameData.gameMode.ToString());
            eventData.Add("currentStartRule", gameData.currentStartRule);
            eventData.Add("won", false);
            Analytics.CustomEvent(eventName, eventData); 
        }

    }

    /// <summary>
    /// checks if one of the shown rules is still applicable
    /// </summary>
    bool currentRuleStillApplicable()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            GameObject buttonChild = buttons[i].transform.GetChild(2).gameObject;
            if (rulesController.rules[currentRuleArrayIndex].GetComponent<Rule>().shapeFollowsRule(buttonChild))
            {
                return true;
            }
        }
        return false;
    }


    //initializes the board with random shapes
    public void initializeBoard()
    {
        for (int i = 0; i < buttons.Length; i++)
        {
            // Random.Range with int bounds excludes the upper bound, so any prefab in shapes can
            // be picked.
            GameObject newShape = (GameObject)Instantiate(shapes[UnityEngine.Random.Range(0, shapes.Length)]);
            // The clone becomes the button's newest child, read later as child index 2, so each
            // button needs exactly two children beforehand.
            newShape.transform.SetParent(buttons[i].transform);


            newShape.GetComponent<RectTransform>().offsetMax = new Vector2(-10, -10);
            newShape.GetComponent<RectTransform>().offsetMin = new Vector2(10, 10);
            // Restores unit scale after reparenting, since SetParent keeps world scale by default.
            newShape.transform.localScale = new Vector3(1, 1, 1);
        }

    }




    /// <summary>
    /// Sends ruleFinished, plays the out animation, waits one second and only then swaps in the new
    /// text with the in animation.
    /// </summary>
    IEnumerator animateNewRule(String newRuleText, int finishedRuleArrayIndex)
    {
        String eventName = "ruleFinished";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("version", GameData.version);
        eventData.Add("time", Time.time - startTime);
        eventData.Add("rule", rulesController.rules[finishedRuleArrayIndex].GetComponent<Rule>().ruleKey);
        eventData.Add("ruleIndex", finishedRuleArrayIndex);
        // Errors since the previous rule change: with 5 made overall and 3 at the last change,
        // this sends 2.
        eventData.Add("errorsMade", gameData.errorsMade - errorsMadeTillLastRule);
        eventData.Add("gameMode", gameData.gameMode.ToString());
        eventData.Add("currentStartRule", gameData.currentStartRule);
        eventData.Add("won", true);
        Analytics.CustomEvent(eventName, eventData);
        errorsMadeTillLastRule = gameData.errorsMade;

        ruleText.GetComponent<Animator>().SetTrigger("oldRuleOut");
        yield return new WaitForSeconds(1);
        ruleText.text = newRuleText;
        ruleText.GetComponent<Animator>().SetTrigger("newRuleIn");
    }

    /// <summary>
    /// Marks every shape solved and records gameData.timeNeeded before the one-second wait, so the
    /// wait is not counted; then loads LevelWon and sends levelFinished with won set.
    /// </summary>
    IEnumerator animateLevelWon()
    {

        /* set all animations to won */
        for (int i = 0; i < buttons.Length; i++)
        {
            GameObject shape = buttons[i].transform.GetChild(2).gameObject;
            shape.GetComponent<Animator>().SetTrigger("solve");
            shape.name = "Solved";
        }

        gameData.timeNeeded = Time.time - startTime;
        yield return new WaitForSeconds(1);
        Application.LoadLevel("LevelWon");

        string eventName = "levelFinished";
        Dictionary<string, object> eventData = new Dictionary<string, object>();
        eventData.Add("version", GameData.version);
        eventData.Add("time", Time.time - startTime);
        eventData.Add("rule", rulesController.rules[currentRuleArrayIndex].GetComponent<Rule>().ruleKey);
        eventData.Add("ruleIndex", currentRuleArrayIndex);
        eventData.Add("errorsMade", gameData.errorsMade);
        eventData.Add("gameMode", gameData.gameMode.ToString());
        eventData.Add("currentStartRule", gameData.currentStartRule);
        eventData.Add("won", true);
        Analytics.CustomEvent(eventName, eventData);
    }



}
