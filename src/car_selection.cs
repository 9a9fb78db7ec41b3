/*
 * Draws an immediate-mode car picker that cycles through cars and either plays an owned car or
 * buys a locked one with saved cash. Ownership and cash live in PlayerPrefs under "car_locked"
 * plus the index and "user_cash". The chosen index goes into the static car_selected before the
 * gameplay scene loads.
 */
using UnityEngine;

public class car_selection : MonoBehaviour {
	
	private int car_index;
	private int last_car_selected;
	private int total_cash;
	
	public static int car_selected;
	
	public int[] car_prices;
	public Rect car_pricesR;
	
	public GUISkin skin;
	public GameObject[] cars;
	public Texture2D[] car_settings;
	public Rect car_settingsR;
	
	public GUIStyle next_btn;
	public Rect next_btnR;
	
	public GUIStyle prev_btn;
	public Rect prev_btnR;
	
	public GUIStyle play_btn;
	public Rect play_btnR;
	
	
	public GUIStyle back;
	public Rect backR;
	
	public Texture2D lock_tex;
	public Rect lock_texR;
	
	public GUIStyle buy_btn;
	public Rect buy_btnR;
	
	
	public Rect cash_label_textR;
	public Texture2D money_label;
	public Rect money_labelR;
	
	public Texture2D title;
	public Rect titleR;
	
	private GameObject ads_obj;

	private float native_width = 1280;
	private float native_height = 800;

	private int max_cars = 7;
	
	void OnEnable(){
		
		ads_obj = GameObject.FindGameObjectWithTag("ad_manager");
		
	}

	// Use this for initialization
	void Start () {
		
		// Indices start at 1, so entry 0 of car_prices and car_settings is never shown.
		car_index = 1;
		total_cash = PlayerPrefs.GetInt("user_cash");
		
		// Car 1 is marked as owned on every run outside the Windows editor, and car 2 on every
		// run.
		if(Application.platform!= RuntimePlatform.WindowsEditor){
			PlayerPrefs.SetInt("car_locked1",1);
		}
		
		
		PlayerPrefs.SetInt("car_locked2",1);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnGUI(){
		// Layout rects are authored for 1280x800 and stretched to the screen; on 1920x1080 the x
		// axis scales by 1.5 and the y axis by 1.35.
		float scale_x = Screen.width / native_width;
		float scale_y = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0,0,0),Quaternion.identity,new Vector3(scale_x,scale_y,1));
		
		
		GUI.DrawTexture(titleR,title); 
		
		if(GUI.Button(next_btnR,"",next_btn)){
			car_index++;
			
			// The index wraps over 1 to max_cars-1: from 6, next gives 1, and from 1, previous
			// gives 6, so the arrays need at least max_cars entries.
			if(car_index >= max_cars){
				car_index = 1;	
			}
			
			car_selected = car_index;
			
		}
		
		if(GUI.Button(prev_btnR,"",prev_btn)){
			car_index--;
			
			if(car_index <= 0){
				car_index = max_cars-1;	
			}
			
			car_selected = car_index;
			
		}
		
		
		
		GUI.DrawTexture(car_settingsR,car_settings[car_index]);
		GUI.DrawTexture(money_labelR,money_label);
		
		GUI.Label(cash_label_textR,total_cash.ToString(),skin.customStyles[5]);
		
		
		if(GUI.Button(backR,"",back)){
			Application.LoadLevel("main_menu2");
		}
		
		
		if(PlayerPrefs.GetInt("car_locked"+car_index)==1){
			if(GUI.Button(play_btnR,"",play_btn)){
				car_selected = car_index;
				Application.LoadLevel("level2");	
			}	
		}else{
			if(GUI.Button(play_btnR,"",buy_btn)){
				// Cash must exceed the price, so cash exactly equal to the price does not buy the
				// car.
				if(total_cash>car_prices[car_index]){
					
					total_cash = total_cash - car_prices[car_index];
					
					PlayerPrefs.SetInt("user_cash",total_cash);
					PlayerPrefs.SetInt("car_locked"+car_index.ToString(),1);
					
				}				
			}
			
			GUI.DrawTexture(lock_texR,lock_tex);
			GUI.Label(car_pricesR,car_prices[car_index].ToString(),skin.customStyles[6]);	
		}
		
		
		
		
		
		
	}
	
}
