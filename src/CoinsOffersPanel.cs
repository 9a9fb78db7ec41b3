/*
 * Drives a coins offer screen with a free reward on a two-hour cooldown and a video reward. The
 * free claim time is saved as a binary DateTime under NowDate. Once that key exists, Update
 * recomputes the elapsed time every frame, shows either a countdown or the ready label, and sets
 * canCall to match. Button presses go through BtnClicked, which records the button in btn_Index.
 * showRewardPOP and disableCongratsPanel read that field to choose the 50 or 100 coin award and to
 * decide whether to restart the cooldown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CoinsOffersPanel : MonoBehaviour {
	
	public System.DateTime CurrentTime;
	public System.DateTime PreviousTime;
	/// <summary>
	/// Gates the free reward. It is true before any claim is stored, then set every frame by
	/// checkTimeStatus.
	/// </summary>
	bool canCall = true;
	public Text ref_cash;
	
	
	
	System.DateTime OldDate;
	
	System.DateTime currentDate;
	
	System.TimeSpan Difference;
	public Text ref_timeRemaining;
	public GameObject gm;
	public Image videoBtn;
	bool canAllow=true;
	public GameObject ref_congratesPanel;
	public GameObject ref_basicPackbtn;
	public GameObject ref_coinsParticles;
	public GameObject ref_MiniPanel;


	public AudioClip CoinSound;

	void Awake()
	{
		Singleton<GameController>.Instance.ref_coinsOfferPanel=this;
	}
	void Start()
	{
		checkDay();
	}
	
	
	void Update()
	{
		if (PlayerPrefs.HasKey("NowDate")==false)
		{
		}
		else
		{
			checkTimeStatus();
			
		}
	}
	/// <summary>
	/// Holds the last pressed button and also decides the award when videoCompleteCB runs.
	/// </summary>
	int btn_Index;
	public void BtnClicked(int btn_ID)
	{
		btn_Index = btn_ID;
		StartCoroutine(btnPressed(btn_Index));
	}
	
	IEnumerator btnPressed(int id) 
	{

		if(Singleton<GameController>.Instance.soundController!=null)
		{
			Singleton<GameController>.Instance.soundController.PlayButtonClick();

		}
		// Waits 0.1 seconds of scaled game time before handling the press.
		yield return new WaitForSeconds(.1f);
		if (id==0)
		{
			if(canCall==true)
			{
				showRewardPOP();
				
				
			}
			else
			{
				gm.SetActive(false);
				ref_MiniPanel.SetActive(true);
			}
			// Blocks a repeat free claim. After disableCongratsPanel stores the claim time,
			// checkTimeStatus keeps this false until two hours have passed.
			if(canCall==true)
			{
				canCall=false;
			}
		}
		else if (id==1)
		{

			// The 100 coin award follows straight after this call, without waiting for the ad.
			IntegrationManager.Instance.SpecialRewardedAds();
			showRewardPOP();
		}
		else if(id==2)
		{
			showTapJOY();
		}
		
		
	}
	public void disableMe()
	{
		if(Singleton<GameController>.Instance.soundController!=null)
		{
			Singleton<GameController>.Instance.soundController.PlayButtonClick();
			
		}
		ref_cash.text = (Singleton<GameController>.Instance.storeManager.GetTotalCoinsCount()).ToString();
		this.gameObject.SetActive(false);
		UIScreensHandler.instance.allScreens[0].SetActive(true);

	}
	
	public void showRewardPOP()
	{
		if (btn_Index==0)
		{
			ref_congratesPanel.GetComponent<CongratsPanel>().ref_message.text="You have been awarded with 50 dollars.";
			
			if(Singleton<GameController>.Instance.storeManager!=null)
					Singleton<GameController>.Instance.storeManager.addCoins(50);
		}
		else if (btn_Index==1)
		{
			ref_congratesPanel.GetComponent<CongratsPanel>().ref_message.text="You have been awarded with 100 dollars.";
		
			if(Singleton<GameController>.Instance.storeManager!=null)
				Singleton<GameController>.Instance.storeManager.addCoins(100);
		}
		
		ref_coinsParticles.SetActive(true);
		ref_congratesPanel.SetActive(true);

		AudioSource.PlayClipAtPoint(CoinSound,Camera.main.transform.position);	

	}

	public void disableCongratsPanel()
	{

		if(Singleton<GameController>.Instance.soundController!=null)
		{
					Singleton<GameController>.Instance.soundController.PlayButtonClick();
			
		}
		if (btn_Index==0)
		{
			ref_coinsParticles.SetActive(false);
			ref_congratesPanel.SetActive(false);
			// Only the free reward stamps NowDate, which starts the two-hour cooldown.
			startTimer();
		}
		else
		{
			ref_coinsParticles.SetActive(false);
			ref_congratesPanel.SetActive(false);
		}
		ref_MiniPanel.SetActive(false);
		
	}
	void startTimer()
	{
		canCall=true;
		updateTime();
		
	}
	
	void showPOPUP()
	{
		
		
		interactFalse();
		
	}
	public void updateTime()
	{
		// ToBinary keeps the DateTime's kind, and FromBinary in checkDay restores it.
		PlayerPrefs.SetString("NowDate",System.DateTime.Now.ToBinary().ToString());
	}
	public void checkTimeStatus()
	{
		checkDay();
		
		if (Difference.TotalHours>=2)
		{
			ref_timeRemaining.text="50 $";
			interactTrue();
		}
		else
		{
			// Example: 30m15s after a claim leaves 1h29m45s, shown as 89m:45s, because
			// TotalMinutes is truncated and Seconds is only the 0 to 59 part.
			System.TimeSpan remaining = System.TimeSpan.FromHours(2) - Difference;
			ref_timeRemaining.text="Collect in \n"+(int)remaining.TotalMinutes+"m:"+remaining.Seconds+"s" ;
			
			if(ref_MiniPanel.GetComponent<MiniPanel>()!=null){
				ref_MiniPanel.GetComponent<MiniPanel>().ref_message.text="Come back in "+(int)remaining.TotalMinutes+"m:"+remaining.Seconds+"s\nOR Watch Video to earn dollars" ;
			}
			interactFalse();
			
		}

	}
	
	void interactTrue()
	{
		canCall=true;
		ref_basicPackbtn.GetComponent<Button>().interactable = true;
	}
	void interactFalse()
	{
		canCall=false;
	}
	
	public void checkDay()
	{
		// With no stored claim, Difference keeps its last value, which is zero on a fresh
		// component.
		if(PlayerPrefs.HasKey("NowDate")==false)
		{
		}
		else
		{
			currentDate=System.DateTime.Now;
			System.DateTime claimDate = System.DateTime.FromBinary(System.Convert.ToInt64(PlayerPrefs.GetString("NowDate")));
			Difference=currentDate.Subtract(claimDate);
		}
	}


	public void showTapJOY()
	{

	}
	
	
	public void videoClickandComplete()
	{
		 Time.timeScale=1;
		showRewardPOP();
	}
	
	public void videoCompleteCB()
	{
		
		
		videoClickandComplete();
		
	}
	
	void waatchVideo()
	{
	}
	
}
