/*
 * Handles the reward-doubling video on a results panel. It restores normal time scale on enable.
 * On completion it adds twice Game_Cash through the store manager, clears via_bonusPanel on the
 * sibling GameStatePanel and shows the congratulations panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleRewerdChecker : MonoBehaviour {
	

	public Image videoBtn;
	public GameObject ref_congratesPanel;
	public AudioClip CoinSound;
	public Text ref_cash;
	
	int cash;
	void OnEnable()
	{
		
		Time.timeScale=1;
		
		
		
	}
	
	void Start () {
		
		
		
		
		
		
	}
	
	void Update () {
		
	}


	void updateCash()
	{
		// Shows Game_Cash plus 30 per selected level; Game_Cash 200 at level 3 reads 290.
		ref_cash.text = ((Singleton<GameController>.Instance.Game_Cash+(Singleton<GameController>.Instance.SelectedLevel*30)).ToString());
	}
	
	public void videoClickandComplete()
	{
		Time.timeScale=1;
		showRewardPOP();
	}
	
	public void showRewardPOP()
	{
		AudioSource.PlayClipAtPoint(CoinSound,Camera.main.transform.position);	
	
		
		this.GetComponent<GameStatePanel>().via_bonusPanel=false;
		ref_congratesPanel.GetComponent<CongratsPanel>().ref_message.text="Your reward have been doubled.";
		
		if(Singleton<GameController>.Instance.storeManager!=null)
			Singleton<GameController>.Instance.storeManager.addCoins(Singleton<GameController>.Instance.Game_Cash*2);
		updateCash();
		ref_congratesPanel.SetActive(true);
	
	}
	
	public void disableME()
	{
		updateCash();
		ref_congratesPanel.SetActive(false);
	}
	public void videoCompleteCB()
	{
		
		videoClickandComplete();
		
	}
	
	void waatchVideo()
	{
	}
	
	
}
