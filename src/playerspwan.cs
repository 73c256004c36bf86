using UnityEngine;

public class playerspwan : MonoBehaviour {

	public Transform player;

	public Transform[] spwanpoint;

	int spawnindex;

	// Use this for initialization
	void Awake () 
	{
		// Integer range excludes 3, so one of the first three spawn points is chosen.
		spawnindex = Random.Range (0, 3);
	}

	void Start () {

		// Depends on a scene object named exactly "FPS Player".
		player = GameObject.Find ("FPS Player").transform;
		player.position = spwanpoint [spawnindex].position;
}
	

// Update is called once per frame
void Update () 
	{
		
	}


}
