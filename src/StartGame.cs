/*
 * Drives the main menu. Start looks up the menu objects, hides the difficulty widgets after a 0.2
 * second delay and reads the stored highscore. Clicking start swaps the main buttons for the
 * difficulty choice. Choosing a difficulty loads scene 2 and stores the choice in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class StartGame : MonoBehaviour {



	GameObject StartB;
	GameObject Exit;
	GameObject Highscore;
	GameObject Difficulty;
	GameObject HardDesc;
	int IntCheckDifficulty;

	public GameObject Standard;
	public GameObject Hard;

	int CallOnce = 0;


	// Use this for initialization
	void Start () {
	
		CallOnce = 0;

		StartB = GameObject.Find("Start");
		Exit = GameObject.Find("Exit");
		Highscore = GameObject.Find("Highscore");
		Difficulty = GameObject.Find("Difficulty");

		HardDesc = GameObject.Find("HardDesc");

		// These lookups replace whatever was assigned to the public fields in the inspector.
		Standard = GameObject.Find("Standard");
		Hard = GameObject.Find("Hard");

		StartCoroutine(DisableButtons());
		DifficultyCheck();

		



	}

	void DifficultyCheck(){
		IntCheckDifficulty = PlayerPrefs.GetInt("Highscore");
	}






	IEnumerator DisableButtons(){
		yield return new WaitForSeconds(0.2f);
		Standard.SetActive(false);
		Hard.SetActive(false);
		Difficulty.SetActive(false);
		HardDesc.SetActive(false);

	}



	public void OnClickButton(){
		StartB.SetActive(false);
		Highscore.SetActive(false);
		Exit.SetActive(false);
		Difficulty.SetActive(true);
		Standard.SetActive(true);
		Hard.SetActive(true);

		// Hard stays usable only when the stored highscore is above 50000; a score of exactly
		// 50000 still disables it and shows its description.
		if(IntCheckDifficulty > 50000){

		}else{
			Hard.GetComponent<UIButton>().enabled = false;
			Hard.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
			
			HardDesc.SetActive(true);


			
		}


	}

	public void OnClickBack(){

		StartB.SetActive(true);
		Highscore.SetActive(true);
		Exit.SetActive(true);
	}

	public void OnClickStandard(){

		Application.LoadLevel(2);
		PlayerPrefs.SetString("Difficulty", "Standard");

	}



	public void OnClickHard(){

		Application.LoadLevel(2);
		PlayerPrefs.SetString("Difficulty", "Hard");

	}

	public void QuitGame () {
		Application.Quit();
	}



	// Update is called once per frame
	void Update () {
	
	}
}
