using UnityEngine;

public class lookat : MonoBehaviour {

	public Transform target;


	void Awake () {
		
		target = GameObject.FindGameObjectWithTag ("Player").transform;

	}
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

		// Turns this UI element toward the object tagged "Player" every frame.
		GetComponent<RectTransform> ().LookAt (target);

	}


}
