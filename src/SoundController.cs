using UnityEngine;

/// <summary>
/// Plays the menu and race sounds at the main camera, and the bike's engine sound.
/// </summary>
public class SoundController : MonoBehaviour {

	public AudioClip buttonClick;
	public AudioClip cashSound;
	public AudioClip accidentSound;
	public AudioClip gameOverSound;
	public AudioSource bikerSound;

	public void PlayButtonClick () {
		PlayClip (buttonClick);
	}

	public void cashCollection () {
		PlayClip (cashSound);
	}

	public void bikeAccident () {
		PlayClip (accidentSound);
	}

	public void PlayGameOver () {
		PlayClip (gameOverSound);
	}

	public void ref_BikerSound (bool play) {
		if (play)
			bikerSound.Play ();
		else
			bikerSound.Stop ();
	}

	public void resetAudioSource () {
		bikerSound.Stop ();
	}

	void PlayClip (AudioClip clip) {
		AudioSource.PlayClipAtPoint (clip, Camera.main.transform.position);
	}
}
