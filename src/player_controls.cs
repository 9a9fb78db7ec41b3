using UnityEngine;

/// <summary>
/// The player's bike: rides forward at player_speed.
/// </summary>
public class player_controls : MonoBehaviour {

	public float player_speed;

	void Update () {
		transform.Translate (0, 0, player_speed * Time.deltaTime);
	}

	public void PlayWinAnimation () {
		GetComponent<Animation> ().Play ("win");
	}

	// Sent when the race is lost: the bike stops.
	public void Change_Win () {
		player_speed = 0;
	}
}
