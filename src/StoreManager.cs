using UnityEngine;

/// <summary>
/// The player's coins, kept in PlayerPrefs "TotalCoins"; 500 before anything is stored.
/// </summary>
public class StoreManager : MonoBehaviour {

	public void addCoins (int coins) {
		PlayerPrefs.SetInt ("TotalCoins", GetTotalCoinsCount () + coins);
	}

	public int GetTotalCoinsCount () {
		return PlayerPrefs.GetInt ("TotalCoins", 500);
	}
}
