/*
 * Counts down ten seconds in this object's Text, then loads Menu.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class TutorialTimer : MonoBehaviour {

	float startTime;
	float timeLimit = 10;

	void Start(){

		startTime = Time.time;

	}

	void Update () {

		if (Time.time - startTime > timeLimit) {
		
			Application.LoadLevel ("Menu");
		
		}

		// The cast truncates: 3.6 seconds left shows 3.
		gameObject.GetComponent<Text> ().text = "" + (int)(timeLimit-(Time.time - startTime));

	}
}
