using UnityEngine;

/// <summary>
/// Shows one of the menu screens and hides the others.
/// </summary>
public class UIScreensHandler : MonoBehaviour {

	public static UIScreensHandler instance;
	public GameObject[] allScreens;

	void Awake () {
		instance = this;
	}

	public void setScreen (int screen) {
		for (int i = 0; i < allScreens.Length; i++)
			allScreens[i].SetActive (i == screen);
	}
}
