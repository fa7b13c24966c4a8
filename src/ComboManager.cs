using UnityEngine;

public class ComboManager : MonoBehaviour {

	//The score multiplier, read by ScoreUpdate. Static so the enemies' kills reach it through the _GM object.
	public static int Combo;
	//Time counted up since the last enemy was killed
	float CountUp;
	//Time allowed between kills before the combo is lost
	float ComboTime = 2.0f;

	// Use this for initialization
	void Start () {
		//A static outlives a level load, so start every game without a combo.
		Combo = 1;
		CountUp = 0;
	}

	//Sent by the enemies to the _GM object when one is killed: raise the combo and start counting again.
	public void EnemyKilledCombo()
	{
		Combo++;
		CountUp = 0;
	}

	// Update is called once per frame
	void Update () {
		//Count up the time since the last kill; once it passes the combo time, the combo is lost.
		CountUp = CountUp + 1.00f * Time.deltaTime;
		if (CountUp > ComboTime)
		{
			Combo = 1;
		}
	}
}
