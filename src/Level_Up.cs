using UnityEngine;

/// <summary>
/// Opens the level after the one just won. PlayerPrefs "UnlockedLevel" keeps the highest open level,
/// so replaying an earlier level never locks a later one.
/// </summary>
public class Level_Up : MonoBehaviour {

	public void Unlock_The_Level () {
		int nextLevel = GameController.Instance.SelectedLevel + 1;
		if (nextLevel > PlayerPrefs.GetInt ("UnlockedLevel", 1))
			PlayerPrefs.SetInt ("UnlockedLevel", nextLevel);
	}
}
