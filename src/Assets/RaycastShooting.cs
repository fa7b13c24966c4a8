/*
 * Handles the player's firing and shield in each physics step, reading controller or keyboard
 * inputs depending on the "ControllerEnabled" preference, which is read once in Start. A shot
 * spawns a "FriendlyBullet" at the fire point moving upward, adds a trail and plays the gunshot
 * sound, with a step counter limiting the rate. Holding the shield input shows the shield and
 * drains the shield bar, and the bar refills while the shield is inactive.
 */
using UnityEngine;

public class RaycastShooting : MonoBehaviour {

	RaycastHit2D Hit;	
	int layerMask = 1 << 9;
	GameObject PlayerObject;
	float CountUp;
	GameObject Shield;
	int time;
	UIProgressBar ShieldBar;
	bool ShieldActive;
	bool CantShield;

    AudioSource GunShotSoundSource;
    /// <summary>
    /// CountUp must be greater than this value. CountUp grows by 0.03 after every step and is reset
    /// by a shot, so after six steps it is 0.18 and after seven it is 0.21, which means at most one
    /// shot every seven physics steps.
    /// </summary>
    float FireRate = 0.2f;

    Transform BulletPrefab;
	public Transform TrailPrefab;
	Transform FirePoint;
    bool JoystickConnected;
	// Use this for initialization
	void Start () {

        JoystickConnected = false;

        GunShotSoundSource = GameObject.Find("Player").transform.FindChild("Sound").GetComponent<AudioSource>();
		BulletPrefab = (Transform)Resources.Load("FriendlyBullet", typeof(Transform));
		PlayerObject = GameObject.FindWithTag ("Player");
		FirePoint = PlayerObject.transform.FindChild ("FirePoint");
		Shield = GameObject.Find ("Shield");
		Shield.SetActive (false);
		ShieldBar = GameObject.Find ("ShieldBar").GetComponent<UIProgressBar> ();
        // Any other value, including an unset key, leaves the flag false, as set above.
        string SetJoyValue = PlayerPrefs.GetString("ControllerEnabled");
        if (SetJoyValue == "True")
        {
            JoystickConnected = true;
        }
        else if (SetJoyValue == "False")
        {
            JoystickConnected = false;
        }
	
	}

	void Effect()
	{
		Instantiate (TrailPrefab, FirePoint.transform.position, FirePoint.transform.rotation);
	}

    void FixedUpdate()
    {
        if (JoystickConnected)
        {
            if (Input.GetAxis("Fire2") == 1 && CountUp > FireRate)
            {
                // The bullet spawns with no rotation and is sent straight up at 20 units per
                // second, whatever the player's rotation.
                var bullet = (Transform)Instantiate(BulletPrefab, FirePoint.transform.position, Quaternion.identity);
                Rigidbody2D bulletBody = bullet.GetComponent<Rigidbody2D>();
                bulletBody.velocity = Vector3.up * 20;
                Effect();
                GunShotSoundSource.Play();
                CountUp = 0;
            }

        }

        if (JoystickConnected == false)
        {
            if (Input.GetButton("Fire") && CountUp > FireRate)
            {
                var bullet = (Transform)Instantiate(BulletPrefab, FirePoint.transform.position, Quaternion.identity);
                Rigidbody2D bulletBody = bullet.GetComponent<Rigidbody2D>();
                bulletBody.velocity = Vector3.up * 20;
                Effect();
                GunShotSoundSource.Play();
                CountUp = 0;
            }
        }
		
		// The counter grows after the fire checks, so a shot fired in this step leaves it at 0.03
		// for the next one.
		CountUp += 0.03f;

        if (JoystickConnected == true)
        {
            // An empty bar hides the shield even while the button is held. ShieldActive stays
            // true, so the bar does not refill until the button is released.
            if (ShieldBar.value == 0 && Shield.activeInHierarchy == true)
            {
                Shield.SetActive(false);
            }
            if (Input.GetAxis("Shield2") == 1 && CantShield == false)
            {
                // While the button is held, the shield shows and drains only when the bar is not
                // empty, by 0.01 each step.
                if (ShieldBar.value != 0)
                {
                    ShieldActive = true;
                    Shield.SetActive(true);
                    ShieldBar.value -= 0.01f;
                }
            }

            // Only an axis value of exactly 0 counts as released. Values between 0 and 1 match
            // neither check, so the shield keeps its last state.
            if (Input.GetAxis("Shield2") == 0 && CantShield == false)
            {
                Shield.SetActive(false);
                ShieldActive = false;
            }

            // The bar refills by 0.01 each step while the shield is down.
            if (!ShieldActive)
            {
                ShieldBar.value += 0.01f;
            }
        }

        // Keyboard version of the shield rules above, reading the "Shield" axis instead of
        // "Shield2".
        if (JoystickConnected == false)
        {
            if (ShieldBar.value == 0 && Shield.activeInHierarchy == true)
            {
                Shield.SetActive(false);
            }
            if (Input.GetAxis("Shield") == 1 && CantShield == false)
            {
                if (ShieldBar.value != 0)
                {
                    ShieldActive = true;
                    Shield.SetActive(true);
                    ShieldBar.value -= 0.01f;
                }
            }

            if (Input.GetAxis("Shield") == 0 && CantShield == false)
            {
                Shield.SetActive(false);
                ShieldActive = false;
            }

            if (!ShieldActive)
            {
                ShieldBar.value += 0.01f;
            }
        }



	}
}
