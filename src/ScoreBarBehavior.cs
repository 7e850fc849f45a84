using UnityEngine;
using UnityEngine.UI;

public class ScoreBarBehavior : MonoBehaviour {


	private Vector2 maxSize;

	/// <summary>
	/// max percentage: 0.7 == 70% of the score bar
	/// </summary>
	public float maxPercentage = 0.7f;
	public float speed = 35f;
	public GameData gameData;

	// Use this for initialization
	void Start ()
	{

		// Takes the full height from the editor size, then starts the bar at zero height.
		maxSize = gameObject.transform.GetComponent<RectTransform> ().sizeDelta;
		gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(maxSize.x, 0);
	}

	// Update is called once per frame
	void Update ()
	{
		/* calc actual percentage. We cant do it the other way around due
		 * float precision*/ 
		Vector2 size = gameObject.transform.GetComponent<RectTransform>().sizeDelta;
		float percentage = size.y / maxSize.y;
		// Grows until the ratio passes maxPercentage and may overshoot by one frame's step, e.g.
		// speed 35 at 60 fps adds about 0.58 units.
		if(percentage <= maxPercentage)
		{
			/* increase over time */
			Vector2 resultSize = gameObject.transform.GetComponent<RectTransform>().sizeDelta;

			gameObject.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(resultSize.x,resultSize.y += speed * Time.deltaTime);
		}



	}
}
