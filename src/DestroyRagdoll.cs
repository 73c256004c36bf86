using UnityEngine;

public class DestroyRagdoll : MonoBehaviour {

	/// <summary>
	/// Public, so Unity serializes it and the Inspector can assign it.
	/// </summary>
	public GameObject Enemy;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
