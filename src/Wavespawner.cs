/*
 * Spawns enemy waves in order through a three-state cycle: counting down timeBetweenwaves,
 * spawning one wave's enemies at its rate, then waiting until no object tagged Enemy is left. A
 * cleared wave resets the countdown and moves to the next wave. After the last wave it calls
 * Onlevelcomplete one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Wavespawner : MonoBehaviour {

	/// <summary>
	/// One wave: the prefab to clone, how many to spawn, and rate in enemies per second.
	/// </summary>
	[System.Serializable]
	public class Wave {
		public string name;
		public Transform Enemy;
		public int count;
		public float rate;
	}

	public Transform[] Wavespwanpoint;
	int spawnindex;
	public Wave[] waves;
	private int nextWave;
	public float wavesCountDown;

	/// <summary>
	/// Throttles the tag search so it runs at most once per second.
	/// </summary>
	private float searchCountDown = 1f;
	public float timeBetweenwaves = 5f;

	public enum SpawnState {Spawing,waiting,counting};

	private SpawnState state = SpawnState.counting;
	// Use this for initialization
	void Start () {

		wavesCountDown = timeBetweenwaves;

	}

	// Update is called once per frame
	void Update ()

	{
		if (state == SpawnState.waiting) {
			if (!EnemyIsAlive ()) {
				wavecompleted ();

			} else {
				// While the wave is alive, Update stops here, so the countdown below does not run.
				return;
			}
		}
		if (wavesCountDown <= 0) {
			if (state != SpawnState.Spawing) {
				
				// Setting state to Spawing at the start of the coroutine keeps a second copy from
				// starting on the next frame.
				StartCoroutine (Spawnwave (waves [nextWave]));
			}
		} else {
			wavesCountDown -= Time.deltaTime;
		}



	}

	void wavecompleted()
	{
		state = SpawnState.counting;
		wavesCountDown = timeBetweenwaves;
		// With 3 waves, completing wave index 2 gives 3 > 2, so the level-complete call is
		// scheduled.
		if (nextWave + 1 > waves.Length - 1) {

			Invoke ("CompletewithDelayed",1f);

		} else {

			nextWave++;
		}

	}

	bool EnemyIsAlive()
	{

		searchCountDown -= Time.deltaTime;
		if (searchCountDown <= 0f) {
			searchCountDown = 1f;
			if (GameObject.FindGameObjectWithTag ("Enemy") == null) {
				return false;
			}
		}
		// Between searches it reports true, so an emptied wave is noticed up to one second late.
		return	true;

	}

	IEnumerator Spawnwave(Wave _wave)
	{
		state = SpawnState.Spawing;

		for (int i = 0; i < _wave.count; i++) {
			SpawnEnemy (_wave.Enemy);
			// A rate of 2 waits 0.5 s between enemies.
			yield return new WaitForSeconds (1f / _wave.rate);
		}

		state = SpawnState.waiting;

		yield break;
	}

	void SpawnEnemy(Transform _enemy)
	{
		// The integer overload excludes 3, so points 0, 1 and 2 are used and Wavespwanpoint needs
		// at least three entries.
		spawnindex = Random.Range(0,3);

		Instantiate (_enemy, Wavespwanpoint [spawnindex].position , Quaternion.identity);
	}

	void CompletewithDelayed()
	{


		GuiManager.instance.Onlevelcomplete();

	}

}
