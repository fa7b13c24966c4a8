using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy that falls straight down at 3 units per second, dies in one hit and scores 100. Start
/// needs the same scene objects and components as the other enemy types, and replaces any
/// BulletPrefab set in the Inspector.
/// </summary>
public class EnemyType2AI : MonoBehaviour {
	
	//Speed at which enemy will move horizontally once on screen
	int MoveSpeed = 8;
	//Speed at which enemy will move downwards once on screen
	float DownwardSpeed = 0.01f;
	//Speed at which enemy will leave play area
	float LeaveSpeed = 0.5f;
	//Gameobject that is the main camera
	Camera GameCameraObject;
	//Contains the co-ordinates on screen that the enemy is at
	Vector3 ViewportPos;
	//Enemy health value
	public int Health = 1;
	//Info used for moving the enemy horizontally once on screen. User to change from adding to taking from 
	//on the move script depending on where the enemy is when is is switched.
	bool MoveValue;
	//Value to indicate when the enemy is leaving the defended area
	bool LeaveArea;
	//Time between enemy shooting at player
	float ShootTiming = 0.4f;
	//Value to set the enemy bullets.
	public Transform BulletPrefab;
	//Determines where the bullet is fired from
	Transform FirePointObject;
	//The player character gameobject
	GameObject PlayerObject;
	//How often the enemy is fired
	float CountUp = 0;
	//Disables enemy ability to fire
	bool DisableShooting = false;
	//Calls spriterender element in scene and finds its attached material bar at runtime
	SpriteRenderer TheSpriteRender;
	//values for star colours to allow colour redetection
	float RColor;
	float GColor;
	float BColor;
	
	//Main game object element
	GameObject GMObject;
	//Original colour of the enemy, restored after a hit
	Color OriginalColor;
	//Detects set difficulty
	string Difficulty;
	//Physics body attached to gameobject
	Rigidbody2D TheRigidbody;

	// Use this for initialization
	void Start () {
		
		//Find the _GM game object
		GMObject = GameObject.Find("_GM");	
		//Find the enemy bullet element and store it in a variable.
		BulletPrefab = (Transform) Resources.Load("EnemyBullet", typeof(Transform));
		//Determine the player game object and store it in the variable
		PlayerObject = GameObject.Find("Player");
		//Determine the camera on screen and store it as a variable
		GameCameraObject = GameObject.Find("GameCamera").GetComponent<Camera>();
		//Find the object to fire bullets from and store it as a variable
		FirePointObject = this.transform.FindChild("FirePoint");
		//Find the sprite renderer attached to the game object, then store the colour values into variables.
		TheSpriteRender = this.gameObject.GetComponent<SpriteRenderer>();
		// Alpha is not kept; the colour restored after a hit is always opaque.
		RColor = TheSpriteRender.color.r;
		GColor = TheSpriteRender.color.g;
		BColor = TheSpriteRender.color.b;
		//Find the enemy bullet prefab and store it in a variable.
		BulletPrefab = (Transform) Resources.Load("EnemyBullet", typeof(Transform));
		//Store the colour values stored in the variables above to store in one varibale. This allows colour switching
		//and keeps the enemy colour the same, allowing for switching between normal and switched colour.
		OriginalColor = new Color (RColor, GColor, BColor);
		//Check to determine if a difficulty has been set.
		DifficultyCheck();
		//Find the rigidbody attached to the game object and store it in a variable.
		TheRigidbody = this.gameObject.GetComponent<Rigidbody2D>();
	}
	//Function used to detect game difficulty. Will change the rate of fire from the values given. Differs from original
	//2D game due to variable rate of fire.
	void DifficultyCheck()
	{
		Difficulty = PlayerPrefs.GetString("Difficulty");
		
		// Only with DifficultySet equal to 1 does the string matter. An unknown or empty string
		// then keeps the initial 0.4.
		if (PlayerPrefs.GetInt("DifficultySet") == 1)
		{
			if (Difficulty == "Easy")
			{
				ShootTiming = 0.6f;
			}
			if (Difficulty == "Medium")
			{
				ShootTiming = 0.4f;
			}
			if (Difficulty == "Hard")
			{
				ShootTiming = 0.2f;
			}
		}
		else
		{
			ShootTiming = 0.4f;
		}
	}
	//Function to change the enemy colour after a hit once it has been determined that the enemy is shot. Will
	//change the colour back to its original colour after 0.5 seconds has elapsed.
	IEnumerator RemoveColor()
	{
		// Each hit starts its own coroutine; the colour returns 0.5 s of scaled time after the
		// earliest pending hit.
		yield return new WaitForSeconds(0.5f);
		TheSpriteRender.color = OriginalColor;
		
	}
	//Function to remove the health of the enemy object on the conditions that the trigger collider has determined that
	//the object has been collided by a bullet.
	void RemoveHealth()
	{
		Health--;
		TheSpriteRender.color = (Color.red);
		StartCoroutine(RemoveColor());
	}
	/// <summary>
	/// Every FriendlyBullet that enters costs one health and is destroyed, so two in one step take
	/// Health to -1.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other)
	{
		//If the other gameobject is one of the friendly bullets, then call the function above and 
		//destroy the trigger object.
		
		if (other.tag == "FriendlyBullet")
		{
			RemoveHealth();
			
			Destroy(other.gameObject);
		}
	}
	// Called once per physics step
	void FixedUpdate () {
		//Movement script to move the enemy downwards. When the enemy moves out of bounds on the side of the
		//screen detected by the camera, it is put back on screen.
		
		//Determine Gameobject and set it to the variable ViewportPos
		ViewportPos = GameCameraObject.WorldToViewportPoint(this.transform.position);
		//if the enemy health is brought to zero, destroy the enemy and increase the score by 100
		if (Health <= 0)
		{
			// Destroy is deferred to the end of the frame, so the broadcasts still reach _GM. The
			// rest of this step, including ShootPlayer, still runs.
			GMObject.BroadcastMessage("AddScore", 100);
			GMObject.BroadcastMessage("EnemyKilledCombo");
			Destroy(this.gameObject);
		}
		//Set the level of downwards movement to determine how fast the enemy will
		//move down the screen.
		TheRigidbody.velocity = (-Vector3.up * 3);
		//Call the shoot player script to command bullets.
		ShootPlayer();
		//if the x position (Difference between left and right of the screen) has detected that the enemy is off screen
		//past the far left of the main camera, set the viewport position for that object to the far left of the screen,
		//then set the movement value to false to indicate that the direction is wrong
		//and the enemy is heading out of bounds. Then set the object to match its new location.
		
		if (ViewportPos.x < 0.0f)
		{
			print ("1");
			// Clamped back to the edge. z carries the camera distance, so the world position keeps
			// its depth.
			ViewportPos.x = 0.0f;
			MoveValue = false;
			this.transform.position = GameCameraObject.ViewportToWorldPoint(ViewportPos);
		}
		//if the object has hit the end of the bounds on the x position (In between the far left of the screen and the far right of screen)
		//detected by the camera, and if a value of 1 has been detected, change the movement value to true. This is due to the movement displaying
		//a move in a positive direction, so for it to not head out of bounds, the movement needs to change to a negative value. Then set the x position
		//to match the far right side of the screen, and to match that position.
		if (ViewportPos.x > 1.00f)
		{
			print ("2");
			ViewportPos.x = 1.00f;
			MoveValue = true;
			print (MoveValue);
			this.transform.position = GameCameraObject.ViewportToWorldPoint(ViewportPos);
		}
		//If the ship has headed off the bottom of screen, destroy the gameobject.
		if (ViewportPos.y < -1.0f)
		{
			// Viewport y 0 is the bottom edge, so the enemy lives until it is a full screen height
			// below it.
			Destroy(this.gameObject);
		}
		
	}
	//Function to determine where the bullet will move after firing, and to determine
	//the angle the bullet will face.
	void ShootPlayer()
	{
		//Count up to the value given. When the value has beeen met, it will give the command to instantiate
		//a new bullet.
		CountUp += 1.00f * Time.deltaTime;
		//Detect where the player object is and instantly angle the bullet FirePoint object towards that direction.
		FirePointObject.LookAt (PlayerObject.transform.position);
		
		//If the count is greater than the shoottiming float and the enemies can shoot, instantiate an enemy bullet and have it start moving
		//downwards.
		if (CountUp > ShootTiming && DisableShooting == false)
		{
			Transform CloneBullet = (Transform) Instantiate
				(BulletPrefab, FirePointObject.transform.position, Quaternion.identity);
			Rigidbody2D CloneBulletRigidbody = CloneBullet.GetComponent<Rigidbody2D> ();
			// Time.deltaTime is the fixed step here. At 0.02 s the bullet moves at 5 units per
			// second, straight down regardless of where FirePoint looks.
			CloneBulletRigidbody.velocity = Vector3.down * Time.deltaTime * 250;
			// Overshoot is dropped, so shots come ShootTiming rounded up to whole physics steps
			// apart.
			CountUp = 0;
		}
	}
}
