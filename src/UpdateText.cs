/*
 * Writes the stored highscore into this object's UILabel once, on the first Update.
 */
using UnityEngine;

public class UpdateText : MonoBehaviour {

	int TheScore;
	int CallOnce = 0;

	void Start () {
		TheScore = PlayerPrefs.GetInt("Highscore");
		CallOnce = 0;
	}
	

	void Update () {

		if(CallOnce == 1){

		}else {
			CallOnce = 1;
		gameObject.GetComponent<UILabel>().text = "Current Highscore: " + TheScore;
		}
	}
}
