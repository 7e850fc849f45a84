/*
 * Counts down from GameData.time, read at Start, writing the whole seconds left to the Text and
 * back into gameData.time each frame, and loads Menu once the limit passes.
 */
using UnityEngine;
using SmartLocalization;
using UnityEngine.UI;

public class TimerBehavior : MonoBehaviour
{

	float timeLimit;
	float startTime;
	GameData gameData;

	// Use this for initialization
	void Start ()
	{
		gameData = GameObject.Find("GameData").GetComponent<GameData>();
		this.timeLimit = gameData.time;
		this.startTime = Time.time;
	}

	// Update is called once per frame
	void Update ()
	{
		if(Time.time - startTime > timeLimit)
		{
			Application.LoadLevel("Menu");
		}
		int time = (int)(timeLimit - (Time.time - startTime));
		 gameObject.GetComponent<Text>().text = time + "";
        gameData.time = time;
    }
}
