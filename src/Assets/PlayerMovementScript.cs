using UnityEngine;


/// <summary>
/// Moves the player through its Rigidbody2D and keeps the player inside the camera view.
/// </summary>
public class PlayerMovementScript : MonoBehaviour {

    GameObject PlayerObject;
    float MoveAmount;
    float MoveAmount2;
    float AxisIdent;
    Camera GameCameraObject;
    Vector3 IsPlayerOffScreen;
    Vector3 ResetPosition;
    bool DKeyDown;
    bool AKeyDown;
    bool SKeyDown;
    bool WKeyDown;

    Rigidbody2D ThisRigidbody;
    bool JoystickConnected;
	// Use this for initialization
	void Start () {

        JoystickConnected = false; // Joystick not Connected in the instance!
        ThisRigidbody = GameObject.Find("Player").GetComponent<Rigidbody2D>(); // Get the rigidbody component from the find
        PlayerObject = GameObject.FindWithTag("Player");
        GameCameraObject = GameObject.Find("GameCamera").GetComponent<Camera>();
        IsPlayerOffScreen = GameCameraObject.WorldToViewportPoint(PlayerObject.transform.position);
        // The start position is horizontally centred and 10% up from the bottom of the view,
        // keeping the current depth.
        IsPlayerOffScreen.y = 0.1f;
        IsPlayerOffScreen.x = 0.5f;
        ResetPosition = GameCameraObject.ViewportToWorldPoint(IsPlayerOffScreen);

        PlayerObject.transform.position = ResetPosition;
        MoveAmount2 = 0.0f;

        
       

	}

    void FixedUpdate()
    {
        // Re-read every physics step, so a change to the controller setting applies immediately.
        string SetJoyValue = PlayerPrefs.GetString("ControllerEnabled");
        if (SetJoyValue == "True")
        {
            JoystickConnected = true;
        }
        else if (SetJoyValue == "False")
        {
            JoystickConnected = false;
        }

        
        if (JoystickConnected)
        {
            // The controller uses the Horizontal/Vertical axes. The keyboard branch below uses
            // Horizontal2/Vertical2.
            float MoveHorizontal = Input.GetAxis("Horizontal");
            float MoveVertical = Input.GetAxis("Vertical");
            Vector3 movement = new Vector3(MoveHorizontal, MoveVertical, 0);
            // Full deflection gives 15 units per second per axis, about 21.2 on a diagonal (15 ×
            // √2).
            ThisRigidbody.velocity = movement * 15;
        }

        if (JoystickConnected == false)
        {
            float MoveHorizontal = Input.GetAxis("Horizontal2");
            float MoveVertical = Input.GetAxis("Vertical2");
            Vector3 movement = new Vector3(MoveHorizontal, MoveVertical, 0);
            ThisRigidbody.velocity = movement * 15;

            

        }

        

    }

    // Update is called once per frame
    void Update()
    {
       


        // Each check writes into the same vector, so in a corner both the x and y clamps end up in
        // the last position set.
        IsPlayerOffScreen = GameCameraObject.WorldToViewportPoint(PlayerObject.transform.position); 
        if (IsPlayerOffScreen.x < 0.0f) // Signal when ship is off screen on left side
        {
            IsPlayerOffScreen.x = 0.0f; // Reset the ship back inside view if it pops out of sight
            ResetPosition = GameCameraObject.ViewportToWorldPoint(IsPlayerOffScreen);
            PlayerObject.transform.position = ResetPosition;
            
        }
        if (IsPlayerOffScreen.x > 1.0f) // Signal when ship is off screen on right side
        {
            IsPlayerOffScreen.x = 1.0f;
            ResetPosition = GameCameraObject.ViewportToWorldPoint(IsPlayerOffScreen);
            PlayerObject.transform.position = ResetPosition;
        }

        if (IsPlayerOffScreen.y < 0.0f) // Signal when ship is off screen on bottom
        {
            IsPlayerOffScreen.y = 0.0f;
            ResetPosition = GameCameraObject.ViewportToWorldPoint(IsPlayerOffScreen);
            PlayerObject.transform.position = ResetPosition;
        }
        if (IsPlayerOffScreen.y > 1.0f) // Signal when ship is off screen on top
        {
            IsPlayerOffScreen.y = 1.0f;
            ResetPosition = GameCameraObject.ViewportToWorldPoint(IsPlayerOffScreen);
            PlayerObject.transform.position = ResetPosition;
        }
    }
}
