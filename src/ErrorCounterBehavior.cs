using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows mistakes left in the timeless modes; ResourceDisplayController enables it only there.
/// </summary>
public class ErrorCounterBehavior : MonoBehaviour
{

	private GameData gameData;
	// Use this for initialization
	void Start ()
	{
		gameData = GameObject.Find("GameData").GetComponent<GameData>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Remaining allowance goes negative once mistakes pass it, e.g. 7 allowed and 8 made shows
		// -1.
		gameObject.GetComponent<Text>().text = (gameData.errorsAllowed - gameData.errorsMade) + "";

	}
}
