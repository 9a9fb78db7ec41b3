using UnityEngine;

/// <summary>
/// Base of the game's UI panels.
/// </summary>
public class BaseUI : MonoBehaviour {
}
