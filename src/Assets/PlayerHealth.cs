using UnityEngine;

/// <summary>
/// Ends the run when the player is touched by an enemy bullet or a ship.
/// </summary>
public class PlayerHealth : MonoBehaviour {

    GameObject TheLabel;
    GameObject ExitCheck;
    bool JoystickConnected;

    GameObject GM;
	// Use this for initialization
	void Start () {

        GM = GameObject.Find("_GM");
        // Read once at Start. A missing key leaves false, which selects the keyboard prefab below.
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
	
	// Update is called once per frame
	void Update () {
	
	}

    void DestroyAllShips()
    {

        GameObject[] ShipsToDestroy;
        ShipsToDestroy = GameObject.FindGameObjectsWithTag("Ships");
        // Goes over every object carrying the tag. An empty result does nothing. Destroy takes
        // effect at the end of the frame.
        for (int i = 0; i <= ShipsToDestroy.Length - 1; i++)
        {
            Object.Destroy(ShipsToDestroy[i].gameObject);

        }
        
    }

    void DestroyAllBullets()
    {
        GameObject[] BulletsToDestroy;
        BulletsToDestroy = GameObject.FindGameObjectsWithTag("Bullet");
        for (int i = 0; i <= BulletsToDestroy.Length - 1; i++)
        {
            Object.Destroy(BulletsToDestroy[i].gameObject);
        }

        GameObject[] FriendlyBulletsToDestroy;
        FriendlyBulletsToDestroy = GameObject.FindGameObjectsWithTag("FriendlyBullet");
        for (int i = 0; i <= FriendlyBulletsToDestroy.Length - 1; i++)
        {
            Object.Destroy(FriendlyBulletsToDestroy[i].gameObject);
        }

    }


    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Bullet") //If gameobject is touched with a bullet
        {
            print("HIT!" + other.tag);
            print(JoystickConnected);
            if (JoystickConnected == false)
            {
                // Loaded by name from a Resources folder. The controller setting decides between
                // "Container" and "ContainerController".
                TheLabel = (GameObject)Instantiate(Resources.Load("Container", typeof(GameObject)));
            }

            if (JoystickConnected == true)
            {
                TheLabel = (GameObject)Instantiate(Resources.Load("ContainerController", typeof(GameObject)));
            }
            



            ExitCheck = (GameObject)Instantiate(Resources.Load("ExitDetector", typeof(GameObject)));
            

            // The spawner is removed first so no new ships appear during teardown.
            Object.Destroy(GameObject.Find("ShipSpawner")); // Destroy the spawner from spawning anymore ships
            Object.Destroy(GameObject.Find("UI Root")); // Destroy the UI Elements
            // BroadcastMessage reaches SaveScore on _GM and its children even though
            // ScoreUpdate.SaveScore is private.
            GM.BroadcastMessage("SaveScore"); // Save the Score to the Highscore string if the score is the highscore.
            DestroyAllShips(); // Destroy all ships!
            DestroyAllBullets();
            // Destroy is deferred, so the rest of this handler still runs after this call.
            Object.Destroy(this.gameObject); //Destroy the player.


        }
        else if (other.tag == "Ships")
        {
            print("HIT!" + other.tag);
            if (JoystickConnected == false)
            {
                TheLabel = (GameObject)Instantiate(Resources.Load("Container", typeof(GameObject)));
            }

            if (JoystickConnected == true)
            {
                TheLabel = (GameObject)Instantiate(Resources.Load("ContainerController", typeof(GameObject)));
            }



            ExitCheck = (GameObject)Instantiate(Resources.Load("ExitDetector", typeof(GameObject)));
            

            Object.Destroy(GameObject.Find("ShipSpawner")); // Destroy the spawner from spawning anymore ships
            Object.Destroy(GameObject.Find("UI Root")); // Destroy the UI Elements
            GM.BroadcastMessage("SaveScore"); // Save the Score to the Highscore string if the score is the highscore.
            DestroyAllShips(); // Destroy all ships!
            DestroyAllBullets();
            Object.Destroy(this.gameObject); //Destroy the player.
        }


    }
}
