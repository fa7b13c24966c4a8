using UnityEngine;

/// <summary>
/// Waits 2 s, fades "Overlay2" out, waits 5 more seconds, fades "Overlay" in, then loads scene 1.
/// Alpha steps are per frame, not per second, so fade length follows frame rate: 100 frames at
/// 0.01, 20 frames at 0.05.
/// </summary>
public class FadeScene : MonoBehaviour {
	
	//Store the overlay objects in variables
	GameObject OverlayObject;
	GameObject OverlayObject2;
	
	//Value to count up to before starting
	float CountUp;
	float CountUp2;
	//Allow the stop value to know when to stop the alpha changing
	bool Stop;
	bool Stop2;
	

	// Use this for initialization
	void Start () {
		//Find the overlays in scene by name and store in gameobject variables created
		OverlayObject = GameObject.Find("Overlay");
		OverlayObject2 = GameObject.Find("Overlay2");
		
		//Set Stop to false to allow for alpha to change at runtime
		Stop = false;
		Stop2 = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		//Count up to a value to allow for fading out once first overlay has been deleted
		CountUp2 = CountUp2 + 1.00f * Time.deltaTime;
		//Once the value of the count up has been met, excute function
		if (CountUp2 > 2.00f && Stop2 == false)
		{
			//Delete 1% of the alpha at each instance of the count up being larger than 2
			OverlayObject2.GetComponent<UITexture>().alpha = OverlayObject2.GetComponent<UITexture>().alpha - 0.01f;
			//If alpha drops to less than zero, stop the alpha from decreasing to ensure it is not too little.
			if (OverlayObject2.GetComponent<UITexture>().alpha < 0.00f)
			{
				// Clamping and setting Stop2 starts the second timer; CountUp only grows after
				// this.
				OverlayObject2.GetComponent<UITexture>().alpha = 0.00f;
				//Call the end of the alpha value 
				Stop2 = true;
			}
			
		}
		//If the end of the alpha has ended, enact the next sequence
		if (Stop2 == true)
		{
			//First overlay is removed, count up to 5 seconds and fade into next scene
			CountUp = CountUp + 1.00f * Time.deltaTime;
			//If above 5 seconds, fade into new scene
			if (CountUp > 5.00f && Stop == false)
			{
				//Change alpha by 5% of alpha each frame at runtime
				OverlayObject.GetComponent<UITexture>().alpha = OverlayObject.GetComponent<UITexture>().alpha + 0.05f;
				//Once alpha reaches max, stop the alpha changing to stop odd behaviour
				if (OverlayObject.GetComponent<UITexture>().alpha > 1.00f)
				{
					// Clamping to exactly 1 lets the equality check below match, since 0.05 steps
					// in float arithmetic need not land on 1.
					OverlayObject.GetComponent<UITexture>().alpha = 1.00f;
					Stop = true;
				}
			}
			
			//If scene is completely faded in, load the main menu scene.
			if (OverlayObject.GetComponent<UITexture>().alpha == 1)
			{
				//Load main menu scene
				Application.LoadLevel(1);
			}
		}
		
	}
}
