/*
 * Loads LevelWon and RuleIntroduction after setting GameData by hand, then checks the labels, the
 * error bar and what Next changes.
 */
using UnityEngine;
using Xunit;

public class LevelWonTests
{
    [Fact]
    public void LevelWonShowsTheBonusesAndGrowsTheErrorBarToTheUnusedShare()
    {
        GameData gameData = Scene.Menu(GameMode.Timeless);
        gameData.currentStartRule = 2;
        gameData.time = 12;
        Host.Enter("LevelWon");
        Host.Wait(Host.frame);
        Assert.EndsWith("2", Scene.Text("Bonus").text);
        // With currentStartRule 2 the level bonus reads 2, and the 12 seconds left show as given.
        Assert.Equal(Scene.Label("Statistics.Levelbonus") + 2, Scene.Text("Levelbonus").text);
        Assert.Equal(Scene.Label("Statistics.Timeleft") + 12, Scene.Text("Timeleft").text);

        gameData.errorsMade = 2;
        Host.Enter("LevelWon");
        Host.Wait(10);
        Assert.EndsWith("0", Scene.Text("Bonus").text);
        RectTransform bar = GameObject.Find("ErrorBar").GetComponent<RectTransform>();
        float height = bar.sizeDelta.y;
        // With the full height 100, the bar must sit between 5/7 of it, about 71.4, and 3.5 above
        // that; a second later it must not have moved.
        Assert.InRange(height / 100, 5f / 7, 5f / 7 + 35 * Host.frame / 100);
        Host.Wait(1);
        Assert.Equal(height, bar.sizeDelta.y);
    }

    [Fact]
    public void NextAddsTimeSpendsTheErrorsAndIntroducesTheNextRule()
    {
        GameData gameData = Scene.Menu(GameMode.Timeless);
        gameData.time = 10;
        gameData.errorsMade = 2;
        gameData.currentStartRule = 1;
        Host.Enter("LevelWon");

        Host.Click("Next");
        // One frame applies the load that Next asks for, and the next runs the new scene's Start.
        Host.Wait(2 * Host.frame);
        Assert.Equal("RuleIntroduction", Host.level);
        // Time goes from 10 to 25, and the 2 errors are cleared.
        Assert.Equal(25, gameData.time);
        Assert.Equal(5, gameData.errorsAllowed);
        Assert.Equal(0, gameData.errorsMade);
        Rule rule = GameObject.Find("Rules").GetComponent<RulesController>().rules[1].GetComponent<Rule>();
        Assert.Equal(string.Format(Scene.Label("Rule.Announcement"), 2), Scene.Text("RuleNumber").text);
        Assert.Equal(Scene.Label(rule.ruleKey + ".Description"), Scene.Text("RuleText").text);
        Assert.Equal(Scene.Label(rule.ruleKey + ".Joke").ToUpper(), Scene.Text("Joke").text);

        Host.Click("Play");
        Host.Wait(Host.frame);
        Assert.Equal("GameScene", Host.level);
    }
}
