/*
 * Holds the ordered rule objects in a single persistent instance, with lookups that treat a run of
 * consecutive entries sharing a ruleDescription as one group. Each lookup walks the array counting
 * description changes; rules must not be empty, as rules[0] is read first.
 */
using System;
using UnityEngine;



public class RulesController : MonoBehaviour
{
    private static RulesController instance = null;
    public GameObject[] rules;

    void Awake()
    {
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// gets the rule to the rulenumber
    /// </summary>
    /// <param name="number"></param>
    /// <returns></returns>
    public Rule getRule(int number)
    {

        //assume it is the first rule
        int currentIndex = 0;

		// Example with descriptions A, A, B, B, C: getRule(0) returns rules[2], getRule(1) returns
		// rules[4], and any higher number returns null.
		string oldRuleDescription = rules[0].GetComponent<Rule>().ruleDescription;

		for (int j = 0; j < rules.Length; j++) {
			String newRuleDescription = rules [j].GetComponent<Rule> ().ruleDescription;
            if (!newRuleDescription.Equals(oldRuleDescription))
            {
                if (currentIndex == number)
                {
                    return rules[j].GetComponent<Rule>();
                }
                currentIndex++;
                oldRuleDescription = newRuleDescription;
            }
        }
        return null;
    }
	

    /// <summary>
    /// Returns the index just before a change: for A, A, B, B, C, number 0 gives 1, number 1 gives
    /// 3, and any higher number gives the last index, 4.
    /// </summary>
    public int getRuleIndex(int number)
    {
		int currentIndex = 0;
		string oldRuleDescription = rules[0].GetComponent<Rule>().ruleDescription;
		int i;
		for (i = 0; i < rules.Length; i++) {
			String newRuleDescription = rules [i].GetComponent<Rule> ().ruleDescription;
			if (!newRuleDescription.Equals (oldRuleDescription)) {
				if (currentIndex == number) {
					return i - 1;
				}
				currentIndex++;
				oldRuleDescription = newRuleDescription;
			}
		}
		return i - 1;
    }

    /// <summary>
    /// Counts description changes before the slot holding rule: for A, A, B, B, C, rules[3] gives
    /// 1, and a rule not in the array gives the total count, 2.
    /// </summary>
    public int getRuleNumber(Rule rule)
    {
		int currentRuleNumber = 0;
		string oldRuleDescription = rules[0].GetComponent<Rule>().ruleDescription;
		for (int i = 0; i < rules.Length; i++) {
            if (rule.Equals(rules[i].GetComponent<Rule>()))
            {
                return currentRuleNumber;
            }

			string newRuleDescription = rules [i].GetComponent<Rule> ().ruleDescription;
			if (!newRuleDescription.Equals(oldRuleDescription))
            {
                currentRuleNumber++;
                oldRuleDescription = newRuleDescription;
            }
        }                
        return currentRuleNumber;
    }





}
