/*
 * Spawns an endless series of enemy waves at three spawn points. Start finds the spawn points and
 * loads the enemy prefabs. RunRandoms then rolls one number per point and calls SpawnEnemy, which
 * instantiates the matching prefab at each point. SpawnEnemy then starts a coroutine that waits
 * three seconds before calling RunRandoms again. The three roll fields carry each wave's values
 * from RunRandoms to SpawnEnemy.
 */
using UnityEngine;
using System.Collections;
using System;

public class SpawnerAI : MonoBehaviour {

	Camera GameCameraObject;
	Vector3 ViewportPos;
	int EnemyTypeRAND1;
	int EnemyTypeRAND2;
	int EnemyTypeRAND3;

	Transform EnemyType1;
	Transform EnemyType2;
	Transform EnemyType3;
	Transform EnemyType4;

	GameObject MainSpawnLocation;
	Transform SpawnPoint1;
	Transform SpawnPoint2;
	Transform SpawnPoint3;

	void Start () {


				// Start needs an object named "SpawnLocations" with the three named children in
				// the scene, and the prefabs loadable as Transforms from Resources.
				MainSpawnLocation = GameObject.Find("SpawnLocations");

		SpawnPoint1 = MainSpawnLocation.transform.FindChild("SpawnLocation1");
		SpawnPoint2 = MainSpawnLocation.transform.FindChild("SpawnLocation2");
		SpawnPoint3 = MainSpawnLocation.transform.FindChild("SpawnLocation3");
		EnemyType1 = (Transform)Resources.Load("EnemyType1", typeof(Transform));
		EnemyType2 = (Transform)Resources.Load("EnemyType2", typeof(Transform));
		EnemyType3 = (Transform)Resources.Load("EnemyType3", typeof(Transform));

		RunRandoms();
	}

	IEnumerator WaitBeforeNextWave(){
		yield return new WaitForSeconds(3);
		RunRandoms();
	
	}

	/// <summary>
	/// Rolls of 1 to 15 give EnemyType1, 16 to 30 give EnemyType2 and 31 to 39 give EnemyType3; for
	/// example, a roll of 22 places an EnemyType2 at that point.
	/// </summary>
	void SpawnEnemy () {


				//Spawn point 1
				if (EnemyTypeRAND1 >= 0 && EnemyTypeRAND1 <= 15) {
						Instantiate (EnemyType1, SpawnPoint1.transform.position, Quaternion.identity);
				} else if (EnemyTypeRAND1 >= 16 && EnemyTypeRAND1 <= 30) {
						Instantiate (EnemyType2, SpawnPoint1.transform.position, Quaternion.identity);
				} else if (EnemyTypeRAND1 >= 31 && EnemyTypeRAND1 <= 40) {

						Instantiate (EnemyType3, SpawnPoint1.transform.position, Quaternion.identity);
				}
		
				//Spawn point 2
				if (EnemyTypeRAND2 >= 0 && EnemyTypeRAND2 <= 15) {
						Instantiate (EnemyType1, SpawnPoint2.transform.position, Quaternion.identity);
				} else if (EnemyTypeRAND2 >= 16 && EnemyTypeRAND2 <= 30) {
						Instantiate (EnemyType2, SpawnPoint2.transform.position, Quaternion.identity);
				} else if (EnemyTypeRAND2 >= 31 && EnemyTypeRAND2 <= 40) {
						Instantiate (EnemyType3, SpawnPoint2.transform.position, Quaternion.identity);
				}

				//Spawn point 3
				if (EnemyTypeRAND3 >= 0 && EnemyTypeRAND3 <= 15) {
						Instantiate (EnemyType1, SpawnPoint3.transform.position, Quaternion.identity);
				} else if (EnemyTypeRAND3 >= 16 && EnemyTypeRAND3 <= 30) {
						Instantiate (EnemyType2, SpawnPoint3.transform.position, Quaternion.identity);
				} else if (EnemyTypeRAND3 >= 31 && EnemyTypeRAND3 <= 40) {
						Instantiate (EnemyType3, SpawnPoint3.transform.position, Quaternion.identity);
				}


				StartCoroutine (WaitBeforeNextWave());
		}

		/// <summary>
		/// Integer Random.Range excludes its maximum, so each roll is 1 to 39 and the value 40
		/// never occurs.
		/// </summary>
		void RunRandoms () {
				//Spawn point 1
				EnemyTypeRAND1 = UnityEngine.Random.Range (1, 40);
		
				//Spawn point 2
				EnemyTypeRAND2 = UnityEngine.Random.Range (1, 40);
		
				//Spawn point 3
				EnemyTypeRAND3 = UnityEngine.Random.Range (1, 40);

				SpawnEnemy();
	}
}
