/*
 * Keeps the running score in a static field that other scripts read. Each added amount is
 * multiplied by the combo copied every frame, and SaveScore stores the score only when it beats
 * the highscore loaded at start.
 */
using UnityEngine;

public class ScoreUpdate : MonoBehaviour {

    UILabel TheGameScore;
    UILabel TheHighScore;
    public static int GlobalScore;
    int TheComboCurrently;
    string DifficultyZ;
    int TheHighScoreN;

	// Use this for initialization
	void Start () {

        GlobalScore = 0;
        TheHighScoreN = PlayerPrefs.GetInt("Highscore");
	}

    public void AddScore(int i)
    {
        // Example: with a combo of 3, AddScore(10) adds 30. With a combo of 0, nothing is added.
        GlobalScore = (i * TheComboCurrently) + GlobalScore;
    }

    void SaveScore()
    {
        print("TESTTTTTT!!!");
        if (GlobalScore > TheHighScoreN)
        {
            PlayerPrefs.SetInt("Highscore", GlobalScore);
            PlayerPrefs.Save();
        }


    }
	// Update is called once per frame
	void Update () {

        TheComboCurrently = ComboManager.Combo;
        GameObject.Find("Score").GetComponent<UILabel>().text = "Score:" + GlobalScore;
        GameObject.Find("Highscore").GetComponent<UILabel>().text = "Highscore:" + TheHighScoreN;
	}
}
