/*
 * Runs the end-of-level panel: it pauses time, pays coins for a cleared level and offers a
 * one-time bonus tied to the luckyLevels list. Claims persist in PlayerPrefs under
 * "luckyLevelStatus" plus the entry's index. Start picks the next unclaimed target, bonusClick
 * rolls the reward, and disableCongratsPanel records the claim and relocks the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameStatePanel : BaseUI {

	public GameObject ref_HandPointing;

	public AudioClip CoinSound;
	public int[] luckyLevels;

	private int selectedLevel;
	private int levelStatus;
	private int currentLuckyLevel;

	public Text ref_BonusText;
	public Text ref_bonusMsg;

	public Button ref_Bonus_btn;
	public GameObject ref_congratsPanel;

	public Image ref_Locker;
	public Image ref_inventory;
	public Sprite[] ref_inventorySprites;

	[HideInInspector]
	public StoreManager refStoreManager;

	private int luckyNo;
	private int luckyIndex;

	public bool isLevelClearState;
	[HideInInspector]
	public bool via_bonusPanel;

	private void Awake () {

		Time.timeScale = 0;

	}
	private void setLuckyLevelStatus(){

		selectedLevel = Singleton<GameController>.Instance.SelectedLevel;

		// The first unclaimed entry at or above the selected level wins: with {3,7,12} and level
		// 5, index 1 (level 7) is chosen. If no entry qualifies, luckyIndex and currentLuckyLevel
		// keep their defaults.
		for (int i = 0; i < luckyLevels.Length; i++) {
			
			levelStatus = PlayerPrefs.GetInt ("luckyLevelStatus" + i, 0);
			if(selectedLevel <= luckyLevels[i] && levelStatus == 0){
				
				luckyIndex = i;
				currentLuckyLevel = luckyLevels[i];
				ref_BonusText.text = "on Levl:"+currentLuckyLevel;
				updateBonusStatus ();
				return;
			}
		}
	}

	void updateBonusStatus(){
		if(!isLevelClearState) return;

		// The button unlocks only on an exact match, so clearing level 5 while the target is 7
		// leaves it locked.
		if(selectedLevel == luckyLevels[luckyIndex]){
			ref_Bonus_btn.interactable = true;
			if(ref_HandPointing != null)
				ref_HandPointing.SetActive (true);
			if(ref_Locker != null)
				ref_Locker.enabled = false;
		}
	}

	// Use this for initialization
	void Start () {

		if(isLevelClearState){

			// add bonous
			Singleton<GameController>.Instance.storeManager.addCoins(Singleton<GameController>.Instance.Game_Cash + (Singleton<GameController>.Instance.SelectedLevel*30));
			
			IntegrationManager.Instance.GameCompletePanel();
			IntegrationManager.Instance.UpdateAnalytics("Mission Clear");

		}

		Singleton<GameController>.Instance.soundController.ref_BikerSound(false);
		setLuckyLevelStatus ();
		refStoreManager = FindObjectOfType<StoreManager> ();

	}

	public void openStore(){
	}
	
	public void showRewardPOP(){

		via_bonusPanel = true;

		AudioSource.PlayClipAtPoint (CoinSound, Camera.main.transform.position);
		// Integer Random.Range excludes its upper bound, so the roll is 1 to 3 and selects sprite
		// 0 to 2.
		luckyNo = Random.Range (1, 4);
		Debug.Log ("HELLO "+luckyNo);
		ref_inventory.sprite = ref_inventorySprites [luckyNo - 1];
		
		if(luckyNo == 1){
			ref_bonusMsg.text = "You have been awarded with 10 $";
			Singleton<GameController>.Instance.storeManager.addCoins (10);
		}else if(luckyNo == 2){
			ref_bonusMsg.text = "You have been awarded with 30 $";
			Singleton<GameController>.Instance.storeManager.addCoins (30);
		}else if(luckyNo == 3){
			ref_bonusMsg.text = "You have been awarded with 100 $";
			Singleton<GameController>.Instance.storeManager.addCoins (100);
		}
		
		ref_congratsPanel.SetActive (true);
		
	}

	public void disableCongratsPanel(){
		
		// Does nothing unless showRewardPOP ran, so closing the panel without a reward does not
		// mark the bonus as claimed.
		if(!via_bonusPanel) return;

		PlayerPrefs.SetInt ("luckyLevelStatus"+luckyIndex, 1);
		luckyIndex ++;
		// Clamps at the last entry, so once every lucky level is claimed the text keeps naming the
		// final one.
		if(luckyIndex >= luckyLevels.Length){
			luckyIndex = luckyLevels.Length-1;
		}
		
		currentLuckyLevel = luckyLevels [luckyIndex];
		ref_BonusText.text = "Clear Levl:"+currentLuckyLevel;
		ref_Bonus_btn.interactable = false;
		ref_congratsPanel.SetActive (false);
		if(ref_HandPointing != null)
			ref_HandPointing.SetActive (false);
		if(ref_Locker != null)
			ref_Locker.enabled = true;
		via_bonusPanel = false;
	}

	
	// Update is called once per frame
	void Update () {
	
	}

	public void bonusClick(){
		// play sound
		if(Singleton<GameController>.Instance.soundController != null){
			Singleton<GameController>.Instance.soundController.PlayButtonClick();
		}
		
		ref_congratsPanel.SetActive(true);
		showRewardPOP ();
	}
}
