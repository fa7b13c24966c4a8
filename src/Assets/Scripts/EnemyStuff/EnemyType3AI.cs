using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy that falls at 3 units per second, takes three hits, scores 250 and fires eight bullets at
/// once. Health is private here, unlike the other types. Start needs children "FirePoint" and
/// "FirePoint2" to "FirePoint8". A missing one leaves its field null and the burst throws on the
/// next shot.
/// </summary>
public class EnemyType3AI : MonoBehaviour {
	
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
	int Health = 3;
	//Info used for moving the enemy horizontally once on screen. User to change from adding to taking from 
	//on the move script depending on where the enemy is when is is switched.
	bool MoveValue;
	//Time between enemy shooting at player
	float ShootTiming = 0.8f;
	//Value to set the enemy bullets
	public Transform BulletPrefab;
	//Determines where the bullets are fired from
	Transform FirePoint1;
	Transform FirePoint2;
	Transform FirePoint3;
	Transform FirePoint4;
	Transform FirePoint5;
	Transform FirePoint6;
	Transform FirePoint7;
	Transform FirePoint8;
	//How often the enemy is fired
	float CountUp = 0;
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
		//Find the objects to fire bullets from and store them in a variable
		FirePoint1 = this.transform.FindChild("FirePoint");
		// The first point uses the plain name "FirePoint", matching the single-shot enemies, and
		// the rest are numbered from 2.
		FirePoint2 = this.transform.FindChild("FirePoint2");
		FirePoint3 = this.transform.FindChild("FirePoint3");
		FirePoint4 = this.transform.FindChild("FirePoint4");
		FirePoint5 = this.transform.FindChild("FirePoint5");
		FirePoint6 = this.transform.FindChild("FirePoint6");
		FirePoint7 = this.transform.FindChild("FirePoint7");
		FirePoint8 = this.transform.FindChild("FirePoint8");
		//Find the sprite renderer attached to the game object, then store the colour values into variables.
		TheSpriteRender = this.gameObject.GetComponent<SpriteRenderer>();
		// Alpha is dropped; the restored colour is opaque.
		RColor = TheSpriteRender.color.r;
		GColor = TheSpriteRender.color.g;
		BColor = TheSpriteRender.color.b;
		//Set the original colour of the enemy. This is store the values taken from the enemy color above, and allow
		//colour switching of the enemy.
		OriginalColor = new Color (RColor, GColor, BColor);
		//Determine the camera on screen and store it as a variable
		GameCameraObject = GameObject.Find("GameCamera").GetComponent<Camera>();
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
		
		// The 0.8 initial value survives only when DifficultySet is 1 and the string is
		// unrecognised or empty. With no flag the rate is 0.4 s, the same as Medium.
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
	//Function to change the colour of the enemy back to its original colour after a hit has been made on the enemy. The enemy
	//will turn red, then be delayed back to its original colour after 0.5 seconds has elapsed.
	IEnumerator RemoveColor()
	{
		// Each hit runs its own timer; the colour returns 0.5 s after the earliest pending hit.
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
	/// Several bullets in one step each cost one health, so Health can drop below zero.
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
		//If the health has been determined to be zero, destroy the game object and add points to the score cartridge,
		//then determine if the player has made a combo.
		if (Health <= 0)
		{
			// Destroy waits for the end of the frame, so the broadcasts still go out and this step
			// still runs to the end.
			GMObject.BroadcastMessage("AddScore", 250);
			GMObject.BroadcastMessage("EnemyKilledCombo");
			Destroy(this.gameObject);
		}
		//Create vertical movement for the ship.
		TheRigidbody.velocity = (-Vector3.up * 3);
		//Call the shoot commands to execute the bullets and how the enemy fires them
		ShootPlayer();
		//if the x position (Difference between left and right of the screen) has detected that the enemy is off screen
		//past the far left of the main camera, set the viewport position for that object to the far left of the screen,
		//then set the movement value to false to indicate that the direction is wrong
		//and the enemy is heading out of bounds. Then set the object to match its new location.
		if (ViewportPos.x < 0.0f)
		{
			print ("1");
			// The round trip through viewport space keeps z, the camera distance, so only x is
			// moved back to the edge.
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
			// Viewport y of -1 is one screen height below the bottom edge.
			Destroy(this.gameObject);
		}
		
	}
	//Function to determine where the bullet will move after firing, and to determine
	//the angle the bullet will face.
	void ShootPlayer()
	{
		//Count up to the value given. When the value has beeen met, it will give the command to instantiate
		//new bullets.
		CountUp += 1.00f * Time.deltaTime;
		
		//If the time is greater than shoottiming, then instantiate 8 new bullets, one in every direction facing a different
		//option, up, down, left, right and the four diagonal directions.
		if (CountUp > ShootTiming)
		{
			// All eight spawn with identity rotation; their direction comes only from the
			// velocities set below.
			Transform CloneBullet = (Transform) Instantiate
				(BulletPrefab, FirePoint1.transform.position, Quaternion.identity);
			Transform CloneBullet2 = (Transform) Instantiate
				(BulletPrefab, FirePoint2.transform.position, Quaternion.identity);
			Transform CloneBullet3 = (Transform) Instantiate
				(BulletPrefab, FirePoint3.transform.position, Quaternion.identity);
			Transform CloneBullet4 = (Transform) Instantiate
				(BulletPrefab, FirePoint4.transform.position, Quaternion.identity);
			Transform CloneBullet5 = (Transform) Instantiate
				(BulletPrefab, FirePoint5.transform.position, Quaternion.identity);
			Transform CloneBullet6 = (Transform) Instantiate
				(BulletPrefab, FirePoint6.transform.position, Quaternion.identity);
			Transform CloneBullet7 = (Transform) Instantiate
				(BulletPrefab, FirePoint7.transform.position, Quaternion.identity);
			Transform CloneBullet8 = (Transform) Instantiate
				(BulletPrefab, FirePoint8.transform.position, Quaternion.identity);
			Rigidbody2D CloneBulletRigidbody = CloneBullet.GetComponent<Rigidbody2D> ();
			Rigidbody2D CloneBullet2Rigidbody = CloneBullet2.GetComponent<Rigidbody2D> ();
			Rigidbody2D CloneBullet3Rigidbody = CloneBullet3.GetComponent<Rigidbody2D> ();
			Rigidbody2D CloneBullet4Rigidbody = CloneBullet4.GetComponent<Rigidbody2D> ();
			Rigidbody2D CloneBullet5Rigidbody = CloneBullet5.GetComponent<Rigidbody2D> ();
			Rigidbody2D CloneBullet6Rigidbody = CloneBullet6.GetComponent<Rigidbody2D> ();
			Rigidbody2D CloneBullet7Rigidbody = CloneBullet7.GetComponent<Rigidbody2D> ();
			Rigidbody2D CloneBullet8Rigidbody = CloneBullet8.GetComponent<Rigidbody2D> ();
			// Time.deltaTime is the fixed step inside FixedUpdate, so at 0.02 s this is 0.02 × 250
			// = 5 units per second.
			CloneBulletRigidbody.velocity = Vector3.down * Time.deltaTime * 250;
			CloneBullet2Rigidbody.velocity = Vector3.up * Time.deltaTime * 250;
			CloneBullet3Rigidbody.velocity = Vector3.right * Time.deltaTime * 250;
			CloneBullet4Rigidbody.velocity = Vector3.left * Time.deltaTime * 250;
			// Diagonals add two unit vectors without normalising, so their length is √2. At a 0.02
			// s step, straight bullets move 5 units per second and diagonal ones about 7.07.
			CloneBullet5Rigidbody.velocity = (Vector3.down + Vector3.left) * Time.deltaTime * 250;
			CloneBullet6Rigidbody.velocity = (Vector3.down + Vector3.right) * Time.deltaTime * 250;
			CloneBullet7Rigidbody.velocity = (Vector3.up + Vector3.right) * Time.deltaTime * 250;
			CloneBullet8Rigidbody.velocity = (Vector3.up + Vector3.left) * Time.deltaTime * 250;
			// Resetting drops the overshoot, so bursts come ShootTiming rounded up to whole
			// physics steps apart.
			CountUp = 0;
		}
	}
}
