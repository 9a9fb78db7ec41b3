/*
 * Decides at start-up whether to offer the daily bonus and keeps its progress in PlayerPrefs.
 * Start compares the stored LoginDayTime with the current time. On a first run, or after more than
 * 24 hours, it opens the DailyBonus panel and unlocks the current day's button one second later.
 * The panel's controller calls CurrentGiftStatus to learn which day is next, and RewardCollected
 * when a day is claimed; that call advances the day counter, adds coins and restamps the time.
 */
using UnityEngine;

public class CheckDailyBonuns : MonoBehaviour 
{
	public GameObject DailyBonus;

	DailyBonusUiController refDailyBonusUIController;

	void Start()
	{
		System.DateTime currentDate = System.DateTime.Now;
		//storing data
		if (PlayerPrefs.HasKey("HasLogin")==false)
		{
			
			// HasLogin is only written by RewardCollected, so this first-run branch is taken until
			// a reward has been claimed.
			print ("user has login first time");
			PlayerPrefs.SetString("LoginDayTime" , currentDate.ToString());
			print ("use is login first time . give reward");
			Invoke("ShowDailyBonusPopUp" , 1f);
			Invoke("ShowRewardButton" , 1f);
		}
		else
		{
			print ("pprevious time is :  "+System.Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime")));
			// The time is saved as DateTime text in the current culture's format and parsed back
			// with Convert.ToDateTime.
			System.DateTime previousTime =System.Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime"));
			
			System.TimeSpan timeSinceLogin = currentDate - previousTime;
			print ("time difference is : "+timeSinceLogin.Hours+" dfsd"+timeSinceLogin.TotalHours+ "days : "+timeSinceLogin.TotalDays);
			if (timeSinceLogin.TotalHours >24 || timeSinceLogin.TotalDays>1)
			{
				print ("it is login after 24 hours");
				Invoke("ShowDailyBonusPopUp" , 1f);
				Invoke("ShowRewardButton" , 1f);
				
			}
			
		}
	}
	
	void Awake()
	{
		// Cached in Awake so the reference exists before the delayed calls scheduled in Start run.
		refDailyBonusUIController=DailyBonus.GetComponent<DailyBonusUiController>();
	}
	
	void Update()
	{
		
	}	
	
	public void ShowDailyBonusPopUp()
	{
		DailyBonus.SetActive(true);
		
	}
	public void ShowRewardButton()
	{
		if(refDailyBonusUIController!=null)
			refDailyBonusUIController.ActiveRewardImage();
		
	}
	
	public int CurrentGiftStatus()
	{
		int currentGift = PlayerPrefs.GetInt("CurrentGiftCollected" , 0);
		print ("current gift status is : "+currentGift);
		return currentGift;
	}
	
	public void RewardCollected(int reward)
	{
		PlayerPrefs.SetInt("HasLogin" , 0);
		int previousStatus = PlayerPrefs.GetInt("CurrentGiftCollected" , 0);
		PlayerPrefs.SetInt("CurrentGiftCollected",previousStatus+1);
		
		// TotalCoins falls back to 500 when it has never been saved.
		int totalCoins = PlayerPrefs.GetInt("TotalCoins" , 500);
		print ("cash before addition is : "+totalCoins);
		totalCoins+=reward;
		PlayerPrefs.SetInt("TotalCoins" , totalCoins);
		
		totalCoins = PlayerPrefs.GetInt("TotalCoins" , 500);
		print ("current after addition is : "+totalCoins);
		// The counter runs 0 to 6. Claiming with a previous value of 6 writes 7 and then wraps to
		// 0, so day one is offered next.
		if(previousStatus >=6)
		{
			PlayerPrefs.SetInt("CurrentGiftCollected",0);
		}
		
		ResetTime();
	}
	
	public void ResetTime()
	{
		System.DateTime currentDate = System.DateTime.Now;
		PlayerPrefs.SetString("LoginDayTime" , currentDate.ToString());
	}
	
}
