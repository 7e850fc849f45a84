/*
 * Sets the score bar's maximum to the unused fraction of bonusTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdateTimeBonus : MonoBehaviour {

	public float bonusTime = 15;

	// Use this for initialization
	void Awake () {
		GameData gameData = GameObject.Find ("GameData").GetComponent<GameData> ();
		ScoreBarBehavior bar = gameObject.GetComponent<ScoreBarBehavior> ();
		
		// For example, a bonus of 15 with 6 needed gives 0.6, and more than 15 needed gives a
		// negative value.
		bar.maxPercentage = (bonusTime-gameData.timeNeeded) / bonusTime;
		
	}
	
}
