using UnityEngine;

/// <summary>
/// Gives the one T of the scene, found on first use and kept; null where there is none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	static T instance;

	public static T Instance {
		get {
			if (instance == null)
				instance = FindObjectOfType<T> ();
			return instance;
		}
	}
}
