/*
 * Sets up a level from the ActiveLevel pref: it enables the one enemy group matching the level,
 * enables the player spawner above level 5, and counts LevelTotalTime down. When time runs out or
 * GuiManager's PlayerHealth reaches 0, it calls Onlevelfail half a second later. Levels above 5
 * played with a gun index below 5 open panel 13 and freeze time.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class LevelManager : MonoBehaviour {

	public static LevelManager instance { get; set; }
	public GameObject[] EnemyPool;
	public GameObject PlayerSpawner;
	float timeAvailable;
	bool failCalled;
	public float levelTimeLeft;
	public float LevelTotalTime = 20;
	void Awake()
	{
		instance = this;

		// Levels 6 and up turn the player spawner on; levels 1 to 5 turn it off.
		if (PlayerPrefs.GetInt ("ActiveLevel") > 5) {
			PlayerSpawner.gameObject.SetActive (true);
		} 
		else {
			PlayerSpawner.gameObject.SetActive (false);
		}

	}

	void Start () {
		Debug.Log( PlayerPrefs.GetInt ("ActiveLevel"));
		if (PlayerPrefs.GetInt ("ActiveLevel") > 5) {
			Debug.Log ("Checkin");
			// Gun indices 0 to 4 block levels above 5 by opening panel 13 with time stopped.
			if (PlayerPrefs.GetInt ("CurrentGunIndex") < 5) {
				Debug.Log ("Checkin2");
				GuiManager.instance.setuipanel (13);
				Time.timeScale = 0;
			}

		}

		LevelActiveCheck ();
		levelTimeLeft = LevelTotalTime;

	}

	void Update () 
	{

		levelTimeLeft = levelTimeLeft - Time.deltaTime;

		// Time is counted in scaled seconds, so a pause (timeScale 0) stops the clock.
		// The fail is scheduled once, on the first frame that time or health runs out.
		if (!failCalled && ((levelTimeLeft <= 0) || (GuiManager.instance.PlayerHealth <= 0)))
		{
			failCalled = true;
			// The half-second delay is counted in scaled time, so it also waits while timeScale is
			// 0.
			Invoke("FailedwithDelayed",0.5f);

		}

	}




	public void LevelActiveCheck()
	{

		for (int i = 0; i < EnemyPool.Length; i++) {

			// Level n enables EnemyPool[n - 1] and disables every other group; a level beyond the
			// pool's length leaves them all off.
			if (PlayerPrefs.GetInt ("ActiveLevel") == i + 1) {

				EnemyPool [i].SetActive (true);

			} else {

				EnemyPool [i].SetActive (false);

			}
		}
	}

	void FailedwithDelayed()
	{
		GuiManager.instance.Onlevelfail();
	}



 
		

}
