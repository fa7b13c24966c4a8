/*
 * Loops the object's vertical position. Mathf.Repeat wraps time × −2 into the range [0, tile
 * height), so the object slides downward and then jumps back up by one tile height.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour {

	Vector3 startPosition;
	GameObject Tilebackground;
	private float TileSizeZ = 2.0f;
	private float ScrollSpeed = -2.0f;
	// Use this for initialization
	void Start () {
		startPosition = transform.position;
		Tilebackground = GameObject.Find ("Tilebackground");
		TileSizeZ = Tilebackground.transform.renderer.bounds.size.y;

	}
	
	// Update is called once per frame
	void Update () {
		float NewPosition = Mathf.Repeat (Time.time * ScrollSpeed, TileSizeZ);
		transform.position = startPosition + Vector3.up * NewPosition;
	}
}
