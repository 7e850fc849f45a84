using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as in Unity, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Looks up what the host's scenes hold.
/// </summary>
static class Scene
{
    public static GameData Data()
    {
        return GameObject.Find("GameData").GetComponent<GameData>();
    }

    /// <summary>
    /// Enters Menu, as a round begins, in the game mode given.
    /// </summary>
    public static GameData Menu(GameMode gameMode)
    {
        Host.Enter("Menu");
        GameData gameData = Data();
        gameData.gameMode = gameMode;
        return gameData;
    }

    public static Text Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>();
    }

    /// <summary>
    /// The text of a key in the current language, which the language files must hold.
    /// </summary>
    public static string Label(string key)
    {
        string text = LanguageManager.Instance.GetTextValue(key);
        Assert.NotNull(text);
        return text;
    }
}
