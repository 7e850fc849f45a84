/*
 * Holds settings and round state that persist across scene loads: the first instance is kept and
 * marked DontDestroyOnLoad. Assigning gameMode applies that mode's time or error allowance, then
 * notifies changeGameModeDelegate subscribers. Awake starts in Timeless mode.
 */
using UnityEngine;


public class GameData : MonoBehaviour
{
    private static GameData instance;

    public static float version = 0.01f;
    public delegate void ChangeGameModeDelegate(GameMode newGameMode);
    public ChangeGameModeDelegate changeGameModeDelegate;
    private long _time;
    public long time { get { return _time; } set { _time = value; } }
    public float timeNeeded;

    public int currentStartRule;

    public int errorsMade;
    private int _errorsAllowed;
    public int errorsAllowed { get { return _errorsAllowed; } set { _errorsAllowed = value; } }
    private GameMode _gameMode;
    public GameMode gameMode
    {
        get
        {
            return _gameMode;
        }

        set
        {
            _gameMode = value;
            // Easy, Medium and Hard set only time; Timeless and TimelessExpert set only
            // errorsAllowed; the other value keeps whatever it held. Example: Hard sets time to
            // 30.
            switch (_gameMode)
            {
                case GameMode.Easy:
                    time = 40;
                   break;
                case GameMode.Medium:
                    time = 35;
                    break;
                case GameMode.Hard:
                    time = 30;
                    break;
                case GameMode.Timeless:
                    errorsAllowed = 7;
                    break;
                case GameMode.TimelessExpert:
                    errorsAllowed = 5; 
                    break;
               
            }
            // Listeners hear every assignment, even one repeating the current mode.
            if (changeGameModeDelegate != null) changeGameModeDelegate(_gameMode);
        }
    }

    void Awake()
    {
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        DontDestroyOnLoad(gameObject);

        gameMode = GameMode.Timeless;
    }





}
