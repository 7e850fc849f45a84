using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class TutorialTimer : MonoBehaviour {

	float startTime;
	float timeLeft = 10;

	void Start(){

		startTime = Time.time;

	}

	void Update () {

		if (Time.time - startTime > timeLeft) {
		
			Application.LoadLevel ("Menu");
		
		}

		// The cast truncates, so 9.8 seconds left shows as 9 and the final fraction of a second
		// shows as 0.
		gameObject.GetComponent<Text> ().text = "" + (int)(timeLeft-(Time.time - startTime));

	}
}
