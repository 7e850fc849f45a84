using UnityEngine;


/// <summary>
/// Plain data holder for a shape's geometric properties; no behavior of its own.
/// </summary>
public class GeometricShape : MonoBehaviour {

    public int numberOfCorners;
    public int numberOfSymmetryAxis;
    public bool isReflectionallySymmetrical;
    public int numberOfParallelSides;
    public int numberOfSidesWithSameLength;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
