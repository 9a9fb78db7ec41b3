/*
 * Builds and runs the seven-day bonus panel. Awake finds the CheckDailyBonuns component, locks all
 * seven day buttons, labels each with its amount and shows the collected marker for days already
 * claimed. CheckDailyBonuns later unlocks the next day's button through ActiveRewardImage. Each
 * RewardCollected_DayN handler credits that day's amount through CheckDailyBonuns, then marks and
 * locks its button and plays the coin effect. From day two on, the handler also requests an ad
 * through IntegrationManager.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class DailyBonusUiController : MonoBehaviour
{

	CheckDailyBonuns refCheckDailyBonus;
	/// <summary>
	/// Indexed 0 to 6 for days one to seven. Each button needs child 0 as its collected marker and
	/// child 1 holding a Text label, and RewardAmount needs at least seven entries in the same
	/// order.
	/// </summary>
	public List<Button> RewardImages;
	public List<int> RewardAmount;

	public GameObject CoinsEffect;
	public AudioClip CoinSound;

	public Text ref_cash;

	void Start ()
	{

	}

	void OnDisable ()
	{
	}
	
	void Awake ()
	{

		refCheckDailyBonus = GameObject.FindObjectOfType<CheckDailyBonuns> ();

		// All of the setup below is skipped when no CheckDailyBonuns is found in the scene.
		if (refCheckDailyBonus != null) {
			int currentGift = refCheckDailyBonus.CurrentGiftStatus ();
			
			for (int x=0; x < 7; x++) {
				RewardImages [x].interactable = false;
				RewardImages [x].gameObject.transform.GetChild (1).transform.gameObject.GetComponent<Text> ().text = "X" + RewardAmount [x];
				print ("name is :" + RewardImages [x]
					.gameObject.transform.GetChild (1)
					.transform.gameObject.name);
			}
			
			// Example: a stored count of 3 shows the markers on days one to three.
			if (currentGift != 0) {
				for (int x=0; x < currentGift; x++) {
					RewardImages [x].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
				}
			}
			
		}
		
		
	}

	void Update ()
	{
	
	}

	public void ClosePress ()
	{
		this.gameObject.SetActive (false);
	}
	
	public void RewardCollected_Day1 ()
	{
		// Credits the coins and advances the saved day before the button is updated.
		refCheckDailyBonus.RewardCollected (RewardAmount [0]);
		
		RewardImages [0].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [0].interactable = false;

		ShowCoins_Effect_And_Sound(0); 
	}
	public void RewardCollected_Day2 ()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [1]);
		
		RewardImages [1].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [1].interactable = false;
		
		ShowCoins_Effect_And_Sound(1); 

		IntegrationManager.Instance.ShowChartBoost_Interstitial();
	}
	public void RewardCollected_Day3 ()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [2]);
		
		RewardImages [2].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [2].interactable = false;
		
		ShowCoins_Effect_And_Sound(2); 

		IntegrationManager.Instance.ShowUnity_SkipableVideo();
	}
	public void RewardCollected_Day4 ()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [3]);
		
		RewardImages [3].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [3].interactable = false;
		
		ShowCoins_Effect_And_Sound(3); 

		IntegrationManager.Instance.ShowChartBoost_Interstitial();
	}
	public void RewardCollected_Day5 ()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [4]);
		
		RewardImages [4].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [4].interactable = false;
		
		ShowCoins_Effect_And_Sound(4); 

		IntegrationManager.Instance.ShowUnity_SkipableVideo();
	}
	public void RewardCollected_Day6 ()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [5]);
		
		RewardImages [5].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [5].interactable = false;
		
		ShowCoins_Effect_And_Sound(5); 

		IntegrationManager.Instance.ShowChartBoost_Interstitial();
	}
	public void RewardCollected_Day7 ()
	{
		refCheckDailyBonus.RewardCollected (RewardAmount [6]);
		
		RewardImages [6].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [6].interactable = false;
		ShowCoins_Effect_And_Sound(6); 

		IntegrationManager.Instance.ShowUnity_SkipableVideo();
	}

	public void ShowCoins_Effect_And_Sound(int id)
	{
		// The effect is parented under the claimed button, placed on it, turned 180 degrees about
		// Y and destroyed after two seconds.
		GameObject CoinsObj = Instantiate(CoinsEffect,transform.position,Quaternion.identity);

		CoinsObj.transform.parent = RewardImages[id].transform;
		CoinsObj.transform.position = RewardImages[id].transform.position;
		CoinsObj.transform.eulerAngles = new Vector3(0f,-180f,0f);

		AudioSource.PlayClipAtPoint(CoinSound,Camera.main.transform.position);	

		print("particle has been shown");

		Destroy (CoinsObj,2f);


	}

	public void ActiveRewardImage()
	{
		int currentGift = refCheckDailyBonus.CurrentGiftStatus ();
		// The count is 0 to 6, so it selects the first unclaimed day; a count of 3 unlocks day
		// four.
		RewardImages [currentGift].interactable = true;
		
	}
	
}
