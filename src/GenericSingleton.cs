using UnityEngine;

/// <summary>
/// Base class of UiManager.
/// </summary>
public class GenericSingleton<T> : MonoBehaviour where T : Component {
}
