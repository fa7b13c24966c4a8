using UnityEngine;

public class ShieldScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Only enemy "Bullet" objects are removed; friendly bullets pass through.
		if (other.tag == "Bullet")  //If gameobject is touched with a bullet
		{
			Object.Destroy(other.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
