// The start: a console host that does Unity's part for the game. It builds in code each scene that
// the game loads, with the objects, components and links that its scripts look up, runs the frames
// in simulated game time and turns typed lines into button clicks.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// All its state is static, so it carries over between the tests that call Enter one after another.
/// </summary>
public static class Host
{
    /// <summary>
    /// Game time per frame; Wait(settle) runs 20 frames of it.
    /// </summary>
    public const float frame = 0.1f;
    /// <summary>
    /// Long enough for the one-second animations, and the tutorials' 1.7 seconds, to finish.
    /// </summary>
    public const float settle = 2f;
    /// <summary>
    /// Set by Load as each scene is built; Print heads the screen with it and the tests check it
    /// after loads.
    /// </summary>
    public static string level;
    /// <summary>
    /// Null until Shapes first runs, then the same prefabs for every later scene.
    /// </summary>
    static GameObject[] shapes;

    /// <summary>
    /// Loads Menu, then reads a line at a time: a button's name clicks it, "wait N" lets N seconds
    /// pass. Each line is followed by the screen.
    /// </summary>
    public static void Main()
    {
        // Enter's frame only swaps the scene; the Menu's Start methods run during the Wait.
        Enter("Menu");
        Wait(settle);
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            float seconds;
            // The invariant culture reads "wait 1.5" with a decimal dot on any system; a "wait"
            // line that does not parse goes to Click whole.
            if (line.StartsWith("wait ") && float.TryParse(line.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                Wait(seconds);
            }
            else if (!Click(line))
            {
                Console.WriteLine("No button \"" + line + "\" on this screen.");
                // An unknown name lets no time pass and prints nothing more.
                continue;
            }
            // Each accepted line adds settle seconds, so "wait 3" passes 5 seconds in all.
            Wait(settle);
            Print();
        }
    }

    /// <summary>
    /// Loads a level as Application.LoadLevel does, at the end of one frame; its Start methods run
    /// in the next.
    /// </summary>
    public static void Enter(string name)
    {
        // Set on each call because the tests call Enter without Main; RunFrame hands the pending
        // level to this delegate.
        Engine.levelLoader = Load;
        Application.LoadLevel(name);
        // This frame runs the old scene's Start and Update, then destroys every object not kept
        // through itself or a parent, then calls Load.
        Engine.RunFrame(frame);
    }

    public static void Wait(float seconds)
    {
        // Rounds to the nearest whole frame so float sums add none: Wait(5.5) runs 55 frames, and
        // Wait(0.04) runs none, as 0 < 0.04 - 0.05 fails.
        for (float passed = 0; passed < seconds - frame / 2; passed += frame)
        {
            Engine.RunFrame(frame);
        }
    }

    public static bool Click(string name)
    {
        // Objects are searched in creation order, so of two buttons with one name the earlier is
        // clicked.
        Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.gameObject.name == name);
        if (button == null)
        {
            return false;
        }
        // Listeners run at once; a level load they ask for waits for the next frame, which the
        // caller's Wait runs.
        button.onClick.Invoke();
        return true;
    }

    static void Print()
    {
        Console.WriteLine("== " + level);
        foreach (Text text in Object.FindObjectsOfType<Text>())
        {
            Console.WriteLine(text.text);
        }
        foreach (GameController game in Object.FindObjectsOfType<GameController>())
        {
            foreach (Button button in game.buttons)
            {
                // Index 2 is the shape, after the Background and Frame that BuildGameScene adds
                // first.
                GameObject shape = button.transform.GetChild(2).gameObject;
                Console.WriteLine(button.gameObject.name + ": " + shape.name + " " + shape.GetComponent<Animator>().lastTrigger);
            }
        }
        Console.WriteLine("buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name)));
    }

    /// <summary>
    /// Builds the level's scene; the engine calls it once the objects not kept are destroyed.
    /// </summary>
    static void Load(string name)
    {
        // Set before building, so a name that matches no case still becomes level, over an empty
        // scene unless it starts with Tutorial.
        level = name;
        switch (name)
        {
            case "Menu":
                BuildMenu();
                break;
            case "GameScene":
                BuildGameScene();
                break;
            case "LevelWon":
                BuildLevelWon();
                break;
            case "RuleIntroduction":
                BuildRuleIntroduction();
                break;
            case "Tutorial1":
                MakeTutorialButton("Shape", new GameObject("Tutorial").AddComponent<TutorialController1>().solveTutorial1);
                break;
            case "Tutorial2":
                MakeTutorialButton("Shape", new GameObject("Tutorial").AddComponent<TutorialController2>().solveTutorial2);
                break;
            case "Tutorial3":
                MakeTutorialButton("Shape", new GameObject("Tutorial").AddComponent<TutorialController3>().solveTutorial3);
                break;
            case "Tutorial4":
                // One controller serves all three buttons, so presses of 1 and 2 and the solve
                // reach the same object.
                TutorialController4 tutorial = new GameObject("Tutorial").AddComponent<TutorialController4>();
                MakeTutorialButton("1", tutorial.pressButton1);
                MakeTutorialButton("2", tutorial.pressButton2);
                MakeTutorialButton("Shape", tutorial.solveTutorial4);
                break;
        }
        if (name.StartsWith("Tutorial"))
        {
            // Any level whose name starts with Tutorial gets this timer label, the four above
            // included.
            MakeText("Timer", "").gameObject.AddComponent<TutorialTimer>();
        }
    }

    static void BuildMenu()
    {
        new GameObject("GameData").AddComponent<GameData>();
        GameObject rules = new GameObject("Rules");
        // Over the six prefabs, OddCorners holds Triangle and Pentagon, ParallelSides holds
        // Square, Rectangle, Parallelogram and Hexagon, and EqualSides drops Rectangle and
        // Parallelogram, whose 2 equal sides fall short of 4 corners.
        GameObject[] ruleObjects = {
            MakeRule("FourCorners", s => s.numberOfCorners == 4),
            MakeRule("OddCorners", s => s.numberOfCorners % 2 == 1),
            MakeRule("ParallelSides", s => s.numberOfParallelSides > 0),
            MakeRule("EqualSides", s => s.numberOfSidesWithSameLength == s.numberOfCorners) };
        foreach (GameObject rule in ruleObjects)
        {
            // Engine's Kept looks up the parent chain and its Destroy takes children along, so
            // each rule shares the fate of the Rules object.
            rule.transform.SetParent(rules.transform);
        }
        // Added last, so that a second RulesController destroys its object with the rules under it.
        rules.AddComponent<RulesController>().rules = ruleObjects;

        new GameObject("MainMenu").AddComponent<MainMenuController>();
        Text gameMode = MakeText("GameMode", "");
        gameMode.gameObject.AddComponent<GameModeText>();
        MakeText("Counter", "").gameObject.AddComponent<TimerDisplay>();
        MenuController menu = new GameObject("MenuController").AddComponent<MenuController>();
        MakeButton("Play", menu.StartNewGame, "Button.Play");
        // The lambda captures the GameMode label, so ChangeGameMode is handed the Text that
        // GameModeText sits on.
        MakeButton("Mode", () => menu.ChangeGameMode(gameMode), "Button.Mode");
        MakeButton("Tutorial", menu.ShowTutorial, "Button.Tutorial");
    }

    static void BuildGameScene()
    {
        GameController game = new GameObject("GameController").AddComponent<GameController>();
        game.shapes = Shapes();
        game.buttons = new Button[6];
        for (int i = 0; i < game.buttons.Length; i++)
        {
            // Named 1 to 6: the names that a typed line or Host.Click gives to tap a board
            // position.
            game.buttons[i] = new GameObject((i + 1).ToString()).AddComponent<Button>();
            // The button's own two children come before the shape.
            new GameObject("Background").transform.SetParent(game.buttons[i].transform);
            new GameObject("Frame").transform.SetParent(game.buttons[i].transform);
        }
        game.ruleText = MakeText("Rule", "");
        game.ruleText.gameObject.AddComponent<Animator>();

        GameObject counter = new GameObject("Counter");
        counter.AddComponent<ResourceDisplayController>();
        counter.AddComponent<TimerBehavior>();
        counter.AddComponent<ErrorCounterBehavior>();
        // All four components share one object, so GetComponent<Text> from any of them finds this
        // label.
        counter.AddComponent<Text>();
    }

    static void BuildLevelWon()
    {
        MakeText("Bonus", "").gameObject.AddComponent<BonusDisplay>();
        MakeText("Levelbonus", "").gameObject.AddComponent<LevelbonusDisplay>();
        MakeText("Points", "").gameObject.AddComponent<PointsDisplay>();
        MakeText("Timeleft", "").gameObject.AddComponent<TimeLeftDisplay>();
        MakeScoreBar("ErrorBar").AddComponent<UpdateErrorBonus>();
        MakeScoreBar("TimeBar").AddComponent<UpdateTimeBonus>();
        MenuController menu = new GameObject("MenuController").AddComponent<MenuController>();
        MakeButton("Next", menu.ShowNextRule, "Button.Next");
    }

    static void BuildRuleIntroduction()
    {
        RuleDisplayController display = new GameObject("RuleDisplay").AddComponent<RuleDisplayController>();
        display.ruleNumber = MakeText("RuleNumber", "");
        display.ruleText = MakeText("RuleText", "");
        display.jokeText = MakeText("Joke", "");
        // The display's labels and image are linked through fields, not found by name.
        display.image = new GameObject("Visualization").AddComponent<Image>();
        MenuController menu = new GameObject("MenuController").AddComponent<MenuController>();
        MakeButton("Play", menu.StartGameScene, "Button.Play");
    }

    /// <summary>
    /// The shape prefabs, made once: like assets, they outlive every level.
    /// </summary>
    static GameObject[] Shapes()
    {
        // Made by whichever calls first, BuildMenu's rules or GameScene; later calls return the
        // same array.
        if (shapes == null)
        {
            // Arguments are corners, symmetry axes, parallel sides and equal sides: a Rectangle
            // has 4, 2, 4 and 2.
            shapes = new[] {
                MakeShape("Triangle", 3, 3, 0, 3),
                MakeShape("Square", 4, 4, 4, 4),
                MakeShape("Rectangle", 4, 2, 4, 2),
                MakeShape("Parallelogram", 4, 0, 4, 2),
                MakeShape("Pentagon", 5, 5, 0, 5),
                MakeShape("Hexagon", 6, 6, 6, 6) };
        }
        return shapes;
    }

    static GameObject MakeShape(string name, int corners, int symmetryAxes, int parallelSides, int sidesWithSameLength)
    {
        GameObject shape = new GameObject(name);
        GeometricShape geometry = shape.AddComponent<GeometricShape>();
        geometry.numberOfCorners = corners;
        geometry.numberOfSymmetryAxis = symmetryAxes;
        // Parallelogram, with 0 axes, is the one shape made not reflectionally symmetrical.
        geometry.isReflectionallySymmetrical = symmetryAxes > 0;
        geometry.numberOfParallelSides = parallelSides;
        geometry.numberOfSidesWithSameLength = sidesWithSameLength;
        shape.AddComponent<Animator>();
        // Because they are kept, the prefabs and their Animators stay live through every load, so
        // FindObjectsOfType still returns them.
        Object.DontDestroyOnLoad(shape);
        return shape;
    }

    static GameObject MakeRule(string ruleKey, Func<GeometricShape, bool> follows)
    {
        GameObject rule = new GameObject(ruleKey);
        FullfillsPropertyRule fullfillsRule = rule.AddComponent<FullfillsPropertyRule>();
        fullfillsRule.ruleKey = ruleKey;
        fullfillsRule.ruleDescription = ruleKey;
        // The array holds the prefab objects themselves, not copies.
        fullfillsRule.shapesFullfillingRule = Shapes().Where(s => follows(s.GetComponent<GeometricShape>())).ToArray();
        fullfillsRule.visualization = rule.AddComponent<Image>();
        fullfillsRule.visualization.sprite = new Sprite();
        return rule;
    }

    static Text MakeText(string name, string text)
    {
        Text label = new GameObject(name).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static GameObject MakeScoreBar(string name)
    {
        GameObject bar = new GameObject(name);
        // The full size that the editor gives; ScoreBarBehavior starts the bar at zero height.
        bar.GetComponent<RectTransform>().sizeDelta = new Vector2(20, 100);
        bar.AddComponent<ScoreBarBehavior>();
        return bar;
    }

    /// <summary>
    /// A button with its label, whose text is the key that InternationalizeText translates.
    /// </summary>
    static void MakeButton(string name, Action click, string labelKey)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        // Only the object named name has the Button; its label child, name + " label", cannot be
        // clicked by typing.
        button.onClick.AddListener(click);
        Text label = MakeText(name + " label", labelKey);
        label.transform.SetParent(button.transform);
        // The key is set before this call, so it is in place when the component's Awake runs at
        // once.
        label.gameObject.AddComponent<InternationalizeText>();
    }

    static void MakeTutorialButton(string name, Action<Button> handler)
    {
        Button button = new GameObject(name).AddComponent<Button>();
        // The lambda captures the new button, so each handler is given the button clicked.
        button.onClick.AddListener(() => handler(button));
        new GameObject("Image").AddComponent<Animator>().transform.SetParent(button.transform);
    }
}
