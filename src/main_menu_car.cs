/*
 * Restores audio and control settings from PlayerPrefs on wake, shows an ad banner on start, and
 * each frame moves its object forward and refreshes the cached cash. Settings reach other code
 * through the static InGameGUI.control_modes and through SendMessage calls to the object tagged
 * ad_manager.
 */
using UnityEngine;

public class main_menu_car : MonoBehaviour {
	
	public static int game_mode;
	
	public static int location_selected=0;
	
	private int location_index;
	private bool is_location;
	private bool is_game_mode;
	private bool is_car_selection;
	
	private bool is_settings;
	private bool is_quit;
	private bool is_info;
	
	private bool isMusicMute;
	private bool isSoundMute;
	
	private GameObject ads_obj;	
	private int total_cash;
	
	private int control_mode_index;

	private float x_threshold;
	
	private bool is_main=false;
	
	public GUISkin skin;
	
	public int[] track_prices;
	public Rect[] track_pricesR;
	
	public GameObject[] locations;
	
	public Texture2D logo;
	public Rect logoR;
	
	
	public GUIStyle play_btn;
	public Rect play_btnR;
	
	public GUIStyle game_btn;
	public Rect game_btnR;
	
	public GUIStyle rate_btn;
	public Rect rate_btnR;
	
	public GUIStyle sound_btn;
	public Rect soundR;
	
	public GUIStyle music_btn;
	public Rect music_btnR;
	
	public GUIStyle desert;
	public Rect desertR;
	
	public GUIStyle desert_night;
	public Rect desert_nightR;
	
	public GUIStyle beach;
	public Rect beachR;
	
	public GUIStyle beach_night;
	public Rect beach_nightR;
	
	public GUIStyle back;
	public Rect backR;
	
	public GUIStyle one_way;
	public Rect one_wayR;
	
	public GUIStyle two_way;
	public Rect two_wayR;
	
	public Texture2D location_sel_bg;
	
	public Texture2D lock_tex;
	public Rect[] lock_texR;
	
	public GUIStyle buy_btn;
	public Rect buy_btnR;
	
	public Texture2D money_label;
	public Rect money_labelR;
	
	public Rect cash_label_textR;
	
	public GUIStyle leaderboard;
	public Rect leaderboardR;
	
	public GUIStyle ach;
	public Rect achR;
	
	public GUIStyle settings;
	public Rect settingsR;
	
	public Texture2D setting_bg;
	public Rect settings_bgR;
	
	public Texture2D[] control_modes;
	public Rect control_mode;
	
	public GUIStyle set_back;
	public Rect set_backR;
	
	public GUIStyle set_next;
	public Rect set_nextR;
	
	public GUIStyle set_prev;
	public Rect set_prevR;
	
	public Texture2D quit_bg;
	public Rect quit_bgR;
	
	public GUIStyle yes;
	public Rect yesR;
	
	public GUIStyle no;
	public Rect noR;
	
	public GUIStyle quit_btn;
	public Rect quit_btnR;
	
	
	public Texture2D info;
	public GUIStyle info_btn;
	public Rect info_btnR;
	

	private float native_width = 1280;
	private float native_height = 800;
	
	private int max_locations = 1;
	
	void Awake(){
		
		ads_obj = GameObject.FindGameObjectWithTag("ad_manager");
		
		// A saved "yes" sets the mute flag and gives the button its active look; any other value,
		// including an absent key, gives it the focused look.
		if(PlayerPrefs.GetString("Music") == "yes"){
			isMusicMute = true;
			music_btn.normal = music_btn.active;
		}else{
			isMusicMute = false;
			music_btn.normal = music_btn.focused;
		}
		
		if(PlayerPrefs.GetString("Sound") == "yes"){
			isSoundMute = true;
			sound_btn.normal = sound_btn.active;
		}else{
			isSoundMute = false;
			sound_btn.normal = sound_btn.focused;
		}
		
		// An absent key reads as 0, which is replaced by mode 1 and saved, so InGameGUI never
		// receives 0.
		control_mode_index = PlayerPrefs.GetInt("control_modes");
		
		if(control_mode_index == 0){
			
			control_mode_index = 1;
			InGameGUI.control_modes = control_mode_index;
			PlayerPrefs.SetInt("control_modes",1);
			
		}else{
			
			InGameGUI.control_modes = control_mode_index;
			
		}
		
	}
	
	// Use this for initialization
	void Start () {
		
		// Depends on Awake having found an object tagged ad_manager.
		ads_obj.SendMessage("ShowBanner");
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			// Escape only closes the info view and does nothing when that view is not open.
			if(is_info){
				is_info = false;
			}
		}
		
		// Moves the object 40 units per second along its local z axis; scaling by deltaTime keeps
		// the speed independent of frame rate.
		transform.Translate(0,0,40* Time.deltaTime);
		// Read again every frame, so a changed saved value shows without reloading the scene.
		total_cash = PlayerPrefs.GetInt("user_cash");
		
	}
	
	
	
	void OnGUI(){
		
	}
	
	
	public void check_ach(){
		
			// Keys run from 1 to 12 inclusive, and each one set to 1 is sent by its number to
			// unlock_ach on every call.
			for(int i=1;i <=12;i++){
				if(PlayerPrefs.GetInt("ach_unlocked_"+i) == 1){
					ads_obj.SendMessage("unlock_ach",i);
				}
			}	
		
	}
	
}
