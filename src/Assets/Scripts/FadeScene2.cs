using UnityEngine;

/// <summary>
/// Locks the cursor for the intro, then after 5 s fades "Overlay5" out by 0.01 per frame, about 100
/// frames. The lock is lifted only once alpha has passed below zero.
/// </summary>
public class FadeScene2 : MonoBehaviour {
	
	//Store the overlay object in a variable
	GameObject Overlay5Object;
	
	//Value to count up to before starting
	float CountUp;

	
	// Use this for initialization
	void Start () {
		//Find the overlay in scene by name and store in the gameobject variable created
		Overlay5Object = GameObject.Find("Overlay5");
		//Disable the cursor so it stays in the corner during the intro.
		Screen.lockCursor = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		//Count up to a value to allow for fading out the overlay
		CountUp = CountUp + 1.00f * Time.deltaTime;
		//Once the value of the count up has been met, excute function
		if (CountUp > 5.00f)
		{
			//Delete 1% of the alpha at each instance of the count up being larger than 5
			Overlay5Object.GetComponent<UITexture>().alpha = Overlay5Object.GetComponent<UITexture>().alpha - 0.01f;
			//If alpha drops to less than zero, stop the alpha from decreasing to ensure it is not too little.
			if (Overlay5Object.GetComponent<UITexture>().alpha < 0.00f)
			{
				// Nothing stops the fade afterwards, so each frame alpha drops to -0.01 and is
				// clamped back here again.
				Overlay5Object.GetComponent<UITexture>().alpha = 0.00f;
				//Centre back on screen and allow users to use the mouse again
				Screen.lockCursor = false;
			}
			
		}

	}
}
