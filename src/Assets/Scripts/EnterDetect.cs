using UnityEngine;

/// <summary>
/// Reads ControllerEnabled every frame. Any value other than "True" or "False", including the empty
/// default, leaves the previous mode, which starts as keyboard.
/// </summary>
public class EnterDetect : MonoBehaviour {
	
	//Detect if joystick is connected
	bool JoystickConnected;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		string ConOption = PlayerPrefs.GetString("ControllerEnabled");
		
		if (ConOption == "True")
		{
			JoystickConnected = true;
		}
		else if (ConOption == "False")
		{
			JoystickConnected = false;
		}
		//If keyboard controls are engaged, then allow these different options.
		if (JoystickConnected == false)
		{
			//Take buttons pressed on keyboard if the return key is pressed, return the player to main menu
			if(Input.GetKeyDown(KeyCode.Return))
			{
				print ("Enter Pressed Returning to Main Menu");
				Application.LoadLevel(1);
			}
			//If spacebar is pressed, restart the game from the start.
			if(Input.GetKeyDown(KeyCode.Space))
			{
				print ("Space Pressed Restarting game");
				Application.LoadLevel(2);
			}
		}
		//Same buttons above, but for if a controller is connected
		else if (JoystickConnected == true)
		{
			// These button names must exist in the Input Manager, or GetButtonDown throws.
			if (Input.GetButtonDown("ReturnMenu"))
			{
				print ("Enter Pressed Returning to Main Menu");
				Application.LoadLevel(1);
			}
			if (Input.GetButtonDown("Restart"))
			{
				print ("Space Pressed Restarting game");
				Application.LoadLevel(2);
			}
		}
		
	}
}
