/*
 * Sets the score bar's maximum to the share of allowed errors left unused.
 */
using UnityEngine;

public class UpdateErrorBonus : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
		GameData gameData = GameObject.Find ("GameData").GetComponent<GameData> ();
		ScoreBarBehavior bar = gameObject.GetComponent<ScoreBarBehavior> ();

		// For example, 4 allowed and 1 made gives 0.75.
		bar.maxPercentage = (float)(gameData.errorsAllowed - gameData.errorsMade) / gameData.errorsAllowed;
		
	}
	
}
