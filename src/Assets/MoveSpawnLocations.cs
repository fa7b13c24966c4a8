/*
 * Places the three child markers of the "SpawnLocations" object on the top edge of the game
 * camera's view, at 30%, 50% and 70% across, once when the scene starts. Each move converts the
 * marker to viewport space, overwrites only x and y, and converts it back.
 */
using UnityEngine;

public class MoveSpawnLocations : MonoBehaviour {

	Camera GameCameraObject;
	Vector3 ViewportPos;
	GameObject MainLocation;
	Transform Location1;
	Transform Location2;
	Transform Location3;
	// Use this for initialization
	void Start () {

		MainLocation = GameObject.Find("SpawnLocations");
		GameCameraObject = GameObject.Find ("GameCamera").GetComponent<Camera>();
		Location1 = MainLocation.transform.FindChild ("SpawnLocation1");
		Location2 = MainLocation.transform.FindChild ("SpawnLocation2");
		Location3 = MainLocation.transform.FindChild ("SpawnLocation3");
		MoveLocation1 ();
		MoveLocation2 ();
		MoveLocation3 ();
		
	}

	void MoveLocation1()
	{
		// Converting the current position first keeps its viewport z, the distance from the
		// camera, so ViewportToWorldPoint puts the marker back at the same depth.
		ViewportPos = GameCameraObject.WorldToViewportPoint (Location1.transform.position); 
		ViewportPos.y = 1.0f;
		ViewportPos.x = 0.30f;
		Location1.transform.position = GameCameraObject.ViewportToWorldPoint(ViewportPos);
	}

	void MoveLocation2()
	{
		ViewportPos = GameCameraObject.WorldToViewportPoint (Location2.transform.position); 
		ViewportPos.y = 1.0f;
		ViewportPos.x = 0.50f;
		Location2.transform.position = GameCameraObject.ViewportToWorldPoint(ViewportPos);
	}

	void MoveLocation3()
	{
		ViewportPos = GameCameraObject.WorldToViewportPoint (Location3.transform.position); 
		ViewportPos.y = 1.0f;
		ViewportPos.x = 0.70f;
		Location3.transform.position = GameCameraObject.ViewportToWorldPoint(ViewportPos);
	}

	// Update is called once per frame
	void Update () {

	}
}
