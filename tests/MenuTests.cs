/*
 * Drives the host's Menu scene and checks the state it leaves behind. Clicking Mode steps the
 * GameData object's game mode through a fixed cycle, and the mode label and counter text follow
 * each step. Entering Menu again keeps the same GameData object but zeroes its error count and
 * start rule. Labels take the system UI culture's language where the game ships one and English
 * otherwise, and the last test puts culture and language back because the engine's state is static
 * and shared by later tests.
 */
using System.Globalization;
using SmartLocalization;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void ModeCyclesTheGameModesWithTheLabelAndTheCounterFollowing()
    {
        GameData gameData = Scene.Menu(GameMode.Timeless);
        Host.Wait(Host.frame);
        Text label = Scene.Text("GameMode");
        Text counter = Scene.Text("Counter");

        // Starting from Timeless, each click moves one step along this cycle, and the fifth click
        // lands on Timeless again, so the loop ends where it began.
        foreach ((GameMode mode, string limit) in new[] { (GameMode.TimelessExpert, "5"), (GameMode.Easy, "40"), (GameMode.Medium, "35"), (GameMode.Hard, "30"), (GameMode.Timeless, "7") })
        {
            Host.Click("Mode");
            Assert.Equal(mode, gameData.gameMode);
            Assert.Equal(Scene.Label("GameMode." + mode), label.text);
            Assert.Equal(limit, counter.text);
        }
    }

    [Fact]
    public void EnteringTheMenuAgainResetsTheErrorsAndTheStartRule()
    {
        Host.Enter("Menu");
        GameData gameData = Scene.Data();
        gameData.errorsMade = 3;
        gameData.currentStartRule = 2;

        Host.Enter("Menu");
        // Assert.Same shows the reset happens on the surviving object, so a test that holds a
        // reference from before sees the zeroed values.
        Assert.Same(gameData, Scene.Data());
        Assert.Equal(0, gameData.errorsMade);
        Assert.Equal(0, gameData.currentStartRule);
    }

    [Fact]
    public void LabelsShowTheSystemLanguageWhereTheGameShipsIt()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            Assert.Equal("Play", PlayLabel("en-US"));
            // French is not shipped, so the label falls back to English.
            Assert.Equal("Play", PlayLabel("fr-FR"));
            Host.Enter("LevelWon");
            Host.Wait(Host.frame);
            Assert.Equal(Scene.Label("Statistics.Timeleft") + Scene.Data().time, Scene.Text("Timeleft").text);
            Assert.Equal("Spielen", PlayLabel("de-DE"));
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
            LanguageManager.Instance.ChangeLanguage("en");
        }
    }

    /// <summary>
    /// The culture is set before entering Menu, because the scene reads the language only on entry.
    /// </summary>
    static string PlayLabel(string culture)
    {
        CultureInfo.CurrentUICulture = new CultureInfo(culture);
        Host.Enter("Menu");
        Host.Wait(Host.frame);
        return Scene.Text("Play label").text;
    }
}
