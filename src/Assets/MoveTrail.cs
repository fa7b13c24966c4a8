/*
 * Moves the object along its local right axis at 230 units per second and destroys it as soon as
 * it passes above the top of the game camera's view (viewport y over 1).
 */
using UnityEngine;

public class MoveTrail : MonoBehaviour {

	Camera GameCameraObject;
	Vector3 ViewportPos;
	int MoveSpeedTrail = 230;
	// Use this for initialization
	void Start () 
	{
		GameCameraObject = GameObject.Find ("GameCamera").GetComponent<Camera>();	
	}

	void CheckPosition()
	{
		ViewportPos = GameCameraObject.WorldToViewportPoint (gameObject.transform.position); // WorldToViewport
		if(ViewportPos.y > 1.0f)
		{
			Object.Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.right * Time.deltaTime * MoveSpeedTrail);
		CheckPosition ();
	
	}
}
