using UnityEngine;

public class FPSCounter : MonoBehaviour
{

	//This class displays FPS(Frames Per Second) on screen for debug
	//purposes. It's derived from the Unity manual page
	//for Time class.
	
	int frameCount = 0;
	float dt = 0.0f;
	float fps = 0.0f;
	float updateRate = 4.0f;

	//Set the FPS counter to a gameobject in scene and store it as a variable
	public GameObject FpsLabel;
	
	//Used for determining when the FPS counter should be active
	bool FPSENABLED;

	void Start ()
	{
	
	}
	//The counter.
	void Update ()
	{
		frameCount++;
		dt += Time.deltaTime;
		//This takes frames per second from the time and stores it in a variable.
		if (dt > 1.0f/updateRate)
		{
			// Averages over the whole window. With updateRate 4 the window is 0.25 s, so 15 frames
			// in 0.26 s show about 57.7.
			fps = frameCount / dt ;
			frameCount = 0;
			// Subtracting the window instead of zeroing keeps the leftover time for the next
			// reading.
			dt -= 1.0f/updateRate;
		}
		//Gets the label and stores the fps value as a string, or text value.
		FpsLabel.GetComponent<UILabel>().text = "" + fps;
		
		//When F12 is pressed, allow the FPS counter to become active. If the button is pressed again,
		//disable the gameobject.
		if (Input.GetKeyDown(KeyCode.F12) && FPSENABLED == false)
		{
			// FPSENABLED starts false, so the first F12 press always activates the label, whatever
			// its state in the scene.
			FpsLabel.SetActive(true);
			FPSENABLED = true;
		}
		else if (Input.GetKeyDown (KeyCode.F12) && FPSENABLED == true)
		{
			FpsLabel.SetActive(false);
			FPSENABLED = false;
		}
	}
}
