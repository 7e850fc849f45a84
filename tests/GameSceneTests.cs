/*
 * Each test starts from Scene.Menu with a game mode, keeps the GameData it returns and loads
 * GameScene, then taps buttons 1 to 6 by name. Outcomes are read from each shape's last animator
 * trigger and name, from GameData fields, from Host.level and from the static Analytics event
 * list.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class GameSceneTests
{
    /// <summary>
    /// Loads GameScene with the board given: Start picks its rule over a board of the first shape
    /// only, then each button's shape is named as given.
    /// </summary>
    static GameController Play(params string[] board)
    {
        // Enter's frame ends with the build, so GameController's Start has not run and its shapes
        // can still be narrowed.
        Host.Enter("GameScene");
        GameController game = Object.FindObjectsOfType<GameController>()[0];
        // A new array replaces only the controller's field; Host's cached prefabs stay whole.
        game.shapes = game.shapes.Where(s => s.name == board[0]).ToArray();
        Host.Wait(Host.frame);
        for (int i = 0; i < board.Length; i++)
        {
            Shape(game, i).name = board[i];
        }
        return game;
    }

    static GameObject Shape(GameController game, int button)
    {
        return game.buttons[button].transform.GetChild(2).gameObject;
    }

    static string Trigger(GameController game, int button)
    {
        return Shape(game, button).GetComponent<Animator>().lastTrigger;
    }

    [Fact]
    public void TheCounterCountsDownInTimedModesAndShowsErrorsLeftInTimelessOnes()
    {
        GameData gameData = Scene.Menu(GameMode.Easy);
        Host.Enter("GameScene");
        // Wait(5.5) runs 55 frames after Enter's one; 35 seconds more ends the round in Menu.
        Host.Wait(5.5f);
        Assert.Equal("34", Scene.Text("Counter").text);
        Host.Wait(35);
        Assert.Equal("Menu", Host.level);

        gameData.gameMode = GameMode.Timeless;
        Host.Enter("GameScene");
        // Set after the load but before the scene's Start, which runs in the next frame.
        gameData.errorsMade = 2;
        Host.Wait(50);
        Assert.Equal("GameScene", Host.level);
        Assert.Equal("5", Scene.Text("Counter").text);
    }

    [Fact]
    public void ARoundIsWonByTappingEveryShapeThatFollowsTheRule()
    {
        GameData gameData = Scene.Menu(GameMode.Timeless);
        GameController game = Play("Square", "Square", "Triangle", "Triangle", "Pentagon", "Hexagon");

        Host.Click("3");
        Assert.Equal("wrong", Trigger(game, 2));
        Assert.Equal(1, gameData.errorsMade);
        Host.Click("1");
        Assert.Equal("solve", Trigger(game, 0));
        Assert.Equal("Solved", Shape(game, 0).name);
        // A second tap on the solved shape leaves the error count at 1.
        Host.Click("1");
        Assert.Equal(1, gameData.errorsMade);

        Host.Click("2");
        // A tap in the second before LevelWon loads wins nothing more.
        Host.Click("3");
        Host.Wait(Host.settle);
        Assert.Equal("LevelWon", Host.level);
        Assert.Equal(1, gameData.currentStartRule);
        // Events pile up in one static list across tests, so Last is the one this round just sent.
        Assert.Equal("levelFinished", Analytics.events.Last().Key);
        Assert.Equal(true, Analytics.events.Last().Value["won"]);
    }

    [Fact]
    public void OneErrorPastTheAllowanceLosesTheRound()
    {
        GameData gameData = Scene.Menu(GameMode.Timeless);
        Play("Square", "Triangle", "Triangle", "Triangle", "Triangle", "Triangle");
        // One error short of the allowance: the first wrong tap keeps GameScene, and the second
        // loads Menu.
        gameData.errorsMade = gameData.errorsAllowed - 1;

        Host.Click("2");
        Host.Wait(Host.frame);
        Assert.Equal("GameScene", Host.level);
        Host.Click("2");
        Host.Wait(Host.frame);
        Assert.Equal("Menu", Host.level);
    }

    [Fact]
    public void HardModeAnnouncesTheNextRuleByItsNumberOnly()
    {
        GameData gameData = Scene.Menu(GameMode.Hard);
        gameData.currentStartRule = 1;
        GameController game = Play("Triangle", "Square", "Hexagon", "Hexagon", "Hexagon", "Hexagon");

        // Button 1 holds the board's only Triangle.
        Host.Click("1");
        Host.Wait(Host.settle);
        Assert.Equal(string.Format(Scene.Label("Rule.Follow"), 1), game.ruleText.text);
        Assert.Equal("newRuleIn", game.ruleText.GetComponent<Animator>().lastTrigger);
    }
}
