using UnityEngine;

/// <summary>
/// Holds no behaviour; arrow placement is done by AnimateObject.
/// </summary>
public class DirectionArrow : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}



}
