/*
 * Simulates finding an opponent when the panel opens. OnEnable shows the saved coin total, picks a
 * random stop index and cycles faces and names every 0.1 seconds through searchPlayer. When the
 * stop index is reached the cycle ends. Then, 0.4 seconds later, enableBtns fills in the entry fee
 * and double prize for the selected level, passes the prize to GameController and reveals the play
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemySelection : MonoBehaviour {
	
	
	public string[] Names = new string[]{"JOHN","MICK","JAMES","DAVID","PAUL","JEFF","MARK","KEVIN","JASON","EDWARD",
								  "MIA","LEO","HARRY","ISAAC","FINLEY","THEO","TOBY","LUCA","KAI","SETH"};

	
	int index,rand;
	public GameObject[] ref_particles;
	public Image ref_enemy;
	public Text ref_enemyName;
	public Text ref_entryFeesEnemy;
	public Text ref_entryFeesPlayer;
	public Text ref_winingPrice;
	public Text totalCoins;
	
	public int[] entryLevelsCash;	
	
	public Sprite[] Faces;
	
	public Image ref_loading;
	public GameObject ref_play;
	public Text pp;
	

	
	
	void OnEnable ()
	{
		
		Singleton<GameController>.Instance.soundController.cashCollection();
		
		totalCoins.text =	PlayerPrefs.GetInt("TotalCoins",500).ToString();
		
		ref_loading.enabled=true;
		ref_play.SetActive(false);
		// The upper bound is exclusive, so with the 20 names the stop index is 10 to 19.
		rand = Random.Range(10,Names.Length);
		InvokeRepeating("searchPlayer",0,0.1f);
		
		// SelectedLevel is 1-based, so level 1 reads element 0.
		ref_entryFeesPlayer.text=entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel-1].ToString();
		
	}
	
	void Start () {
		
	}
	
	void Update () {
		
	}
	
	public void disableMe()
	{
		Singleton<GameController>.Instance.soundController.PlayButtonClick();
		GameObject.FindObjectOfType<UIScreensHandler>().setScreen(2);
		this.gameObject.SetActive(false);
		
	}
	
	public void searchPlayer(){
		// Faces needs at least as many sprites as Names. index persists across enables, so a later
		// search resumes where the last one stopped and may wrap around before it reaches rand.
		ref_enemy.sprite=Faces[index];
		ref_enemyName.text=Names[index];
		showparticles(true);
		if(index==rand)
		{
			
			CancelInvoke("searchPlayer");
			Invoke("enableBtns",0.4f);
		}
		
		index++;
		if(index>=Names.Length){
			index=0;
		}
		
	}
	
	void showparticles(bool value){
	}
	
	void enableBtns(){
		
		showparticles(false);
		ref_entryFeesEnemy.text = entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel-1].ToString();
		// The prize is twice the fee; for example, a fee of 100 gives 200.
		ref_winingPrice.text =(entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel-1]*2).ToString();
		pp.text = entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel-1].ToString();
		
		
		Singleton<GameController>.Instance.setwiningCash(entryLevelsCash[Singleton<GameController>.Instance.SelectedLevel-1]*2);
		
		
		ref_loading.enabled=false;
		ref_play.SetActive(true);
		
	}
	
	
}
