/*
 * Checks RulesController's index lookups over a list of rules whose descriptions form runs, and
 * FullfillsPropertyRule's test of whether a shape belongs to the rule.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RulesControllerTests
{
    [Fact]
    public void RulesAreLookedUpByRunsOfEqualDescriptions()
    {
        // The game's RulesController comes first, so that this one does not stay as the first.
        Host.Enter("Menu");
        RulesController rulesController = new GameObject("Lookup").AddComponent<RulesController>();
        // With descriptions A, A, B, C the runs are A (positions 0–1), B (2) and C (3).
        // getRuleIndex(k) gives the last position of run k, so it returns 1, 2 and 3. getRule(k)
        // gives the rule just after that position, so it returns B, then C, then null when k is 2.
        // getRuleNumber maps B back to 0 and C to 1.
        FullfillsPropertyRule[] rules = new[] { "A", "A", "B", "C" }.Select(description =>
        {
            FullfillsPropertyRule rule = new GameObject(description).AddComponent<FullfillsPropertyRule>();
            rule.ruleDescription = description;
            return rule;
        }).ToArray();
        // The controller is given the rules' GameObjects, while the lookups return the rule
        // components.
        rulesController.rules = rules.Select(r => r.gameObject).ToArray();

        Assert.Same(rules[2], rulesController.getRule(0));
        Assert.Same(rules[3], rulesController.getRule(1));
        Assert.Null(rulesController.getRule(2));
        Assert.Equal(1, rulesController.getRuleIndex(0));
        Assert.Equal(2, rulesController.getRuleIndex(1));
        Assert.Equal(3, rulesController.getRuleIndex(2));
        Assert.Equal(0, rulesController.getRuleNumber(rules[2]));
        Assert.Equal(1, rulesController.getRuleNumber(rules[3]));
    }

    [Fact]
    public void ARuleIsFollowedByClonesOfItsListedShapesOnly()
    {
        GameObject square = new GameObject("Square");
        FullfillsPropertyRule rule = new GameObject("Rule").AddComponent<FullfillsPropertyRule>();
        rule.shapesFullfillingRule = new[] { square };

        // Unity names the clone "Square(Clone)" and the rule still accepts it, while new objects
        // with other names are rejected.
        Assert.True(rule.shapeFollowsRule((GameObject)Object.Instantiate(square)));
        Assert.False(rule.shapeFollowsRule(new GameObject("Solved")));
        Assert.False(rule.shapeFollowsRule(new GameObject("Triangle")));
    }
}
