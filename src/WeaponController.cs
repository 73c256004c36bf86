using UnityEngine;

public class WeaponController : MonoBehaviour {

	public PlayerWeapons Weapon;
	// Use this for initialization
	void Start () 

	{

		// Needs an object tagged "gun" carrying PlayerWeapons when this starts.
		Weapon = GameObject.FindGameObjectWithTag("gun").GetComponent<PlayerWeapons> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
