using UnityEngine;

/// <summary>
/// The weapon script on the object tagged "gun"; WeaponController finds it there.
/// </summary>
public class PlayerWeapons : MonoBehaviour {
}
