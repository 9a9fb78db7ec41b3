using UnityEngine;

/// <summary>
/// Holds the chosen level, the race prize and the shared sound and store parts. It lives across scene
/// loads, so the prize set in the menu reaches the race.
/// </summary>
public class GameController : Singleton<GameController> {

	// 1-based.
	public int SelectedLevel = 1;
	public int Game_Cash;
	public SoundController soundController;
	public StoreManager storeManager;
	[HideInInspector]
	public CoinsOffersPanel ref_coinsOfferPanel;

	void Awake () {
		DontDestroyOnLoad (gameObject);
	}

	public void setwiningCash (int cash) {
		Game_Cash = cash;
	}
}
