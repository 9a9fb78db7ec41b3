// The scenes that the game loads by name, built from the game's own scripts with their fields wired
// as the engine's scene files would wire them. Art and sounds are blank named placeholders.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each scene is made of new objects with components added and their public fields set here, so the
/// scripts find them wired when the engine starts them.
/// </summary>
public static class Scenes {

	public static void Start (string scene) {
		// The loader has to be set before the first Load so that this scene and later ones by name
		// are built by Build.
		Engine.SceneLoader = Build;
		Engine.Load (scene);
	}

	static void Build (string scene) {
		Debug.Log ("Scene " + scene);
		// "level" and "level2" build the same scene; an unknown name only logs and builds nothing.
		if (scene == "menu")
			Menu ();
		else if (scene == "main_menu2")
			MainMenu2 ();
		else if (scene == "car_selection")
			CarSelection ();
		else if (scene == "level" || scene == "level2")
			Level ();
		else
			Debug.Log ("no scene " + scene);
	}

	static GameObject Make (string name, GameObject parent = null, string tag = "Untagged") {
		var go = new GameObject (name) { tag = tag };
		if (parent != null) {
			go.transform.parent = parent.transform;
			// A child starts at its parent's origin; roots keep whatever position the caller sets
			// afterwards.
			go.transform.localPosition = new Vector3 (0, 0, 0);
		}
		return go;
	}

	static GameObject Hidden (GameObject go) {
		go.SetActive (false);
		return go;
	}

	static T Add<T> (GameObject go) where T : Component, new() {
		return go.AddComponent<T> ();
	}

	/// <summary>
	/// An asset is a blank object carrying just a name, which is what prints show for it.
	/// </summary>
	static T Art<T> (string name) where T : Object, new() {
		return new T { name = name };
	}

	static Text Label (string name, GameObject parent, string text = "") {
		Text label = Add<Text> (Make (name, parent));
		label.text = text;
		return label;
	}

	static Button Tap (string name, GameObject parent) {
		return Add<Button> (Make (name, parent));
	}

	static BoxCollider Box (string name, GameObject parent, string tag = "Untagged") {
		return Add<BoxCollider> (Make (name, parent, tag));
	}

	/// <summary>
	/// All three states always get a texture object, unnamed where no name was given.
	/// </summary>
	static GUIStyle Style (string normal, string active = null, string focused = null) {
		var style = new GUIStyle ();
		style.normal.background = Art<Texture2D> (normal);
		style.active.background = Art<Texture2D> (active);
		style.focused.background = Art<Texture2D> (focused);
		return style;
	}

	/// <summary>
	/// A popup has title, message and close children and starts hidden; callers reach its message
	/// through ref_message.
	/// </summary>
	static CongratsPanel Popup (string name, GameObject parent) {
		CongratsPanel popup = Add<CongratsPanel> (Make (name, parent));
		popup.ref_Title = Label (name + "Title", popup.gameObject, "Congratulations");
		popup.ref_message = Label (name + "Message", popup.gameObject);
		Tap (name + "Close", popup.gameObject);
		Hidden (popup.gameObject);
		return popup;
	}

	/// <summary>GameController (kept from an earlier scene, else made), the main camera and the ad manager.</summary>
	static GameObject Shared () {
		// GameController keeps itself across loads in its Awake, so from the second scene on it is
		// found and reused and its sound and store parts are not made again; the ad manager and
		// camera are made on each build.
		if (Object.FindObjectOfType<GameController> () == null) {
			GameObject keeper = Make ("GameController");
			SoundController sound = Add<SoundController> (keeper);
			sound.buttonClick = Art<AudioClip> ("click");
			sound.cashSound = Art<AudioClip> ("cash");
			sound.accidentSound = Art<AudioClip> ("accident");
			sound.gameOverSound = Art<AudioClip> ("game_over");
			// The engine sound plays from its own AudioSource on the same object as the
			// controller.
			sound.bikerSound = Add<AudioSource> (keeper);
			sound.bikerSound.clip = Art<AudioClip> ("engine");
			GameController controller = Add<GameController> (keeper);
			controller.soundController = sound;
			controller.storeManager = Add<StoreManager> (keeper);
		}
		Add<IntegrationManager> (Make ("ad_manager", null, "ad_manager"));
		GameObject camera = Make ("MainCamera", null, "MainCamera");
		Add<Camera> (camera);
		return camera;
	}

	static void Menu () {
		Shared ();
		AudioClip coins = Art<AudioClip> ("coins");
		GameObject canvas = Make ("Canvas");
		UIScreensHandler screens = Add<UIScreensHandler> (canvas);
		CheckDailyBonuns dailyCheck = Add<CheckDailyBonuns> (canvas);

		GameObject main = Make ("MainScreen", canvas);
		Text cash = Label ("Cash", main);
		Tap ("CoinsButton", main);
		Tap ("PlayButton", main);
		Tap ("QuitButton", main);

		GameObject offers = Make ("CoinOffers", canvas);
		CoinsOffersPanel offer = Add<CoinsOffersPanel> (offers);
		// The offers panel writes to the main screen's Cash text, so coins gained there show on
		// the main screen.
		offer.ref_cash = cash;
		offer.CoinSound = coins;
		offer.ref_basicPackbtn = Tap ("FreeOffer", offers).gameObject;
		// The free offer button carries its price text as a child, starting at "50 $".
		offer.ref_timeRemaining = Label ("TimeRemaining", offer.ref_basicPackbtn, "50 $");
		Tap ("VideoOffer", offers);
		Tap ("CloseOffers", offers);
		// gm and ref_congratesPanel are the same popup object.
		offer.gm = offer.ref_congratesPanel = Popup ("Congrats", offers).gameObject;
		offer.ref_coinsParticles = Hidden (Make ("CoinParticles", offers));
		MiniPanel mini = Add<MiniPanel> (Make ("MiniPanel", offers));
		mini.ref_message = Label ("MiniMessage", mini.gameObject);
		Tap ("MiniClose", mini.gameObject);
		offer.ref_MiniPanel = Hidden (mini.gameObject);

		GameObject levels = Make ("LevelChoice", canvas);
		Tap ("Level1", levels);

		GameObject search = Make ("RivalSearch", canvas);
		EnemySelection rival = Add<EnemySelection> (search);
		rival.ref_enemy = Add<Image> (Make ("Face", search));
		rival.ref_enemyName = Label ("RivalName", search);
		rival.ref_entryFeesEnemy = Label ("RivalFee", search);
		rival.ref_entryFeesPlayer = Label ("PlayerFee", search);
		rival.ref_winingPrice = Label ("Prize", search);
		rival.totalCoins = Label ("Coins", search);
		rival.pp = Label ("PlayFee", search);
		rival.ref_loading = Add<Image> (Make ("Searching", search));
		rival.ref_play = Tap ("PlayRace", search).gameObject;
		Tap ("BackFromSearch", search);
		// Entry fees run 100, 200, up to 2000, one for each level from 1 to 20.
		rival.entryLevelsCash = Enumerable.Range (1, 20).Select (level => level * 100).ToArray ();
		// Faces gets one sprite per entry of Names, in the same order, so Faces[i] goes with
		// Names[i].
		rival.Faces = rival.Names.Select (name => Art<Sprite> ("face_" + name)).ToArray ();

		GameObject quit = Make ("QuitDialog", canvas);
		QuitUIController dialog = Add<QuitUIController> (quit);
		dialog.mainMenu = main;
		dialog.exitMenu = quit;
		foreach (string name in new[] { "Yes", "No", "MoreGames", "RateUs", "Game1", "Game2", "Game3" })
			Tap (name, quit);

		// This order sets the screen numbers: setScreen(0) main, 1 offers, 2 levels, 3 search, 4
		// quit, each call showing only that one.
		screens.allScreens = new[] { main, offers, levels, search, quit };
		// Hiding all but the first gives the same state as setScreen(0), so the menu opens on the
		// main screen.
		foreach (GameObject screen in screens.allScreens.Skip (1))
			Hidden (screen);

		// The start-up panel is made after allScreens is set and is not in it, so setScreen never
		// hides or shows it.
		GameObject startUp = Make ("StartUp", canvas);
		StartUpLoadingScreen loading = Add<StartUpLoadingScreen> (startUp);
		loading.ref_LoadingPanel = startUp;
		loading.loadingScreen = new[] { "Title", "LoadingText", "LoadingBar" }.Select (name => Hidden (Make (name, startUp))).ToArray ();

		GameObject popup = Make ("DailyBonus", canvas);
		DailyBonusUiController bonus = Add<DailyBonusUiController> (popup);
		bonus.RewardImages = new List<Button> ();
		// Seven day buttons, each with a hidden tick and an amount label; RewardImages[0] is day
		// 1.
		for (int day = 1; day <= 7; day++) {
			Button button = Tap ("Day" + day, popup);
			Hidden (Make ("Day" + day + "Tick", button.gameObject));
			Label ("Day" + day + "Amount", button.gameObject);
			bonus.RewardImages.Add (button);
		}
		// Amounts line up with the buttons: day 1 gives 100, day 7 gives 500.
		bonus.RewardAmount = new List<int> { 100, 150, 200, 250, 300, 400, 500 };
		bonus.CoinsEffect = Engine.Prefab (Make ("CoinsEffect"));
		bonus.CoinSound = coins;
		Tap ("CloseBonus", popup);
		// The daily bonus popup starts hidden and is reached through the CheckDailyBonuns
		// component on the canvas.
		dailyCheck.DailyBonus = Hidden (popup);
	}

	static void MainMenu2 () {
		// The backdrop script sits on the camera object that Shared returns.
		main_menu_car backdrop = Add<main_menu_car> (Shared ());
		// Style takes the normal, active and focused textures in that order.
		backdrop.music_btn = Style ("music", "music_off", "music_on");
		backdrop.sound_btn = Style ("sound", "sound_off", "sound_on");
		Add<rotate_mainMenu> (Make ("Model"));
		GameObject menus = Make ("Menus");
		Add<main_menu> (menus);
		Add<location_selection> (menus);
	}

	static void CarSelection () {
		Shared ();
		car_selection picker = Add<car_selection> (Make ("CarSelection"));
		// Seven cars with the first three free; texture car0 to car6 and the seven custom styles
		// share these indices.
		picker.car_prices = new[] { 0, 0, 0, 3000, 5000, 8000, 12000 };
		picker.car_settings = Enumerable.Range (0, 7).Select (car => Art<Texture2D> ("car" + car)).ToArray ();
		picker.skin = new GUISkin { customStyles = Enumerable.Range (0, 7).Select (i => new GUIStyle ()).ToArray () };
		picker.next_btn = Style ("next");
		picker.prev_btn = Style ("prev");
		picker.play_btn = Style ("play");
		picker.buy_btn = Style ("buy");
		picker.back = Style ("back");
		picker.title = Art<Texture2D> ("title");
		picker.lock_tex = Art<Texture2D> ("lock");
		picker.money_label = Art<Texture2D> ("money");
		// These rects are in GUI units of the 1280 by 800 screen; with GUI.matrix left at
		// identity, "click 1175 375" falls inside next_btnR, which spans x 1100 to 1250 and y 300
		// to 450.
		picker.titleR = new Rect (440, 20, 400, 100);
		picker.car_settingsR = new Rect (340, 150, 600, 350);
		picker.next_btnR = new Rect (1100, 300, 150, 150);
		picker.prev_btnR = new Rect (30, 300, 150, 150);
		picker.play_btnR = new Rect (540, 600, 200, 100);
		picker.backR = new Rect (20, 20, 120, 80);
		picker.lock_texR = new Rect (590, 280, 100, 100);
		picker.car_pricesR = new Rect (540, 520, 200, 60);
		picker.money_labelR = new Rect (1000, 20, 250, 80);
		picker.cash_label_textR = new Rect (1060, 35, 180, 50);
	}

	/// <summary>
	/// A ticker is a hidden root label that a script shows when its event happens.
	/// </summary>
	static GameObject Ticker (string name, string text) {
		UILabel label = Add<UILabel> (Make (name));
		label.text = text;
		return Hidden (label.gameObject);
	}

	/// <summary>
	/// Each rival is a tagged bike with AI, collider, rigidbody, animation and attack detection,
	/// plus child sensor boxes.
	/// </summary>
	static GameObject Rival (string name, Vector3 at, Enemy_Bike_AI.Mode_Type mode, GameObject killTicker, GameObject won) {
		GameObject bike = Make (name, null, "Enemy");
		bike.transform.position = at;
		Enemy_Bike_AI ai = Add<Enemy_Bike_AI> (bike);
		ai.Mode_Is = mode;
		// Speed and Enim_Racing_Speed are set the same for every rival, whatever its mode.
		ai.Speed = 36;
		ai.Enim_Racing_Speed = 25;
		Add<BoxCollider> (bike);
		Add<Rigidbody> (bike);
		ai.Anim = Add<Animation> (bike);
		Add<Deteck_Attack> (bike);
		ai.Hit_Sound = Art<AudioClip> ("hit");
		ai.Die_Sound = Art<AudioClip> ("die");
		ai.Kill_Ticker = killTicker;
		ai.Game_Won_P = won;
		Add<Detect_Car> (Box (name + "_Ahead", bike).gameObject);
		Add<Detect_Left_Car> (Box (name + "_Left", bike).gameObject);
		Add<Detect_Right_Car> (Box (name + "_Right", bike).gameObject);
		Add<Front_Speed_Check> (Box (name + "_Front", bike).gameObject);
		ai.Find_Child = Box (name + "_Punch", bike);
		ai._Find_Foot = Box (name + "_Foot", bike);
		// Punch and foot colliders start disabled, so "trigger" and "collide" refuse contact with
		// them until a script enables them.
		ai.Find_Child.enabled = ai._Find_Foot.enabled = false;
		ai.Enim_Health = Add<UISlider> (Make (name + "_Health", bike));
		return bike;
	}

	static void Level () {
		Shared ();
		AudioClip coins = Art<AudioClip> ("coins");
		Enemy_Handling handling = Add<Enemy_Handling> (Make ("Enemy_Handling"));

		GameObject player = Make ("Player", null, "Player");
		// The player's x of 27.6 is also Bike_3's, Car1's and the rocket's; it lies left of
		// InGameGUI's oncoming_side_x of 29.42, and Car1 passed at a gap of 0 counts as a close
		// overtake, while Car2 at 31.2 is 3.6 away, beyond the 3 gap.
		player.transform.position = new Vector3 (27.6f, 0, 0);
		// At 30 the player stays below InGameGUI's high_speed of 50, so no high-speed distance
		// builds up unless the speed is set higher, and Car1 at z 100 is reached after about 3.3
		// s.
		Add<player_controls> (player).player_speed = 30;
		Add<BoxCollider> (player);
		Kick kick = Add<Kick> (player);
		kick.Anim = Add<Animation> (player);
		Box ("Bat", player, "Bat");
		// The leg collider starts disabled, as the rivals' punch and foot do.
		kick.Foot_Collider = Box ("Leg", player, "Hero_Leg");
		kick.Foot_Collider.enabled = false;
		Box ("right_collider", player);
		Box ("left_collider", player);

		GameObject killTicker = Ticker ("KillTicker", "You Have Killed your Opponent");
		GameObject won = Make ("Game_Won");
		// The first rival is shown at once; Bike_2 to Bike_4 start hidden and are held by
		// Enemy_Handling.
		Rival ("Rival", new Vector3 (34.8407f, 0, 20), Enemy_Bike_AI.Mode_Type.Double_Racing, killTicker, won);
		handling.Bike_2 = Hidden (Rival ("Bike_2", new Vector3 (24, 0, 25), Enemy_Bike_AI.Mode_Type.Multi_Racing, killTicker, won));
		handling.Bike_3 = Hidden (Rival ("Bike_3", new Vector3 (27.6f, 0, 30), Enemy_Bike_AI.Mode_Type.Multi_Racing, killTicker, won));
		handling.Bike_4 = Hidden (Rival ("Bike_4", new Vector3 (31.2f, 0, 35), Enemy_Bike_AI.Mode_Type.Multi_Racing, killTicker, won));
		GameObject spawner = Make ("Enemy_Manager");
		// The NewRival bike is passed to Engine.Prefab and handed to Enemy_Manager.
		Add<Enemy_Manager> (spawner)._New__Enemy = Engine.Prefab (Rival ("NewRival", new Vector3 (0, 0, 0), Enemy_Bike_AI.Mode_Type.Killing, killTicker, won));

		// The cars sit 100 apart along z, ahead of the player who starts at z 0.
		Box ("Car1", null, "AI_car").transform.position = new Vector3 (27.6f, 0, 100);
		Box ("Car2", null, "AI_car").transform.position = new Vector3 (31.2f, 0, 200);
		Box ("Car3", null, "AI_car").transform.position = new Vector3 (34.8407f, 0, 300);
		Box ("Rocket", null, "Rocket").transform.position = new Vector3 (27.6f, 0, 400);

		GameObject hud = Make ("HUD", null, "game_gui");
		InGameGUI gui = Add<InGameGUI> (hud);
		Text gap = Label ("DistanceText", hud);
		// The game over panel starts hidden; InGameGUI.Game_Over shows it.
		gui.game_over_panel = Hidden (Make ("GameOverPanel", hud));

		GameObject calculation = Make ("Distance_Calculation");
		Find_Distance distance = Add<Find_Distance> (calculation);
		distance.Player = player;
		distance.Player_Die = hud;
		distance.Game_Won = won;
		distance.Print_Distance = gap;
		// The distances are world units along z, the same axis that InGameGUI measures.
		distance.Distance_To_Beat_Enim = 250;
		distance.To_Beat_player = 150;
		distance.Distance_Ticker = Ticker ("DistanceTicker", "");
		distance.Distance_Ticker_Label = distance.Distance_Ticker.GetComponent<UILabel> ();
		distance.Beaten_Player_With_Distance = Hidden (Label ("LostText", null, "The biker has beaten you").gameObject);
		// Four position slots, one for each racer.
		Add<Find_Distance_For_Multi_Player> (calculation).Positions = new float[4];

		Add<Game_Over> (Make ("Game_Over")).Rocket_Die_Ticker = Ticker ("RocketTicker", "A rocket got you");
		GameObject levelUp = Make ("Level_Up");
		Add<Level_Up> (levelUp);

		// Game_Won goes on the same object that every rival and the distance check hold as their
		// won object.
		Game_Won result = Add<Game_Won> (won);
		GameObject clear = Make ("LevelClear", won);
		result.Game_Won_Panel = clear;
		result.In_Game_GUI = hud;
		result.Unlock_Level = levelUp;
		// Each public UILabel field of Game_Won gets its own child label named after the field, so
		// a new field of that type is wired without a change here.
		foreach (FieldInfo field in typeof (Game_Won).GetFields ().Where (field => field.FieldType == typeof (UILabel)))
			field.SetValue (result, Add<UILabel> (Make (field.Name, clear)));
		result.ref_finalPts = Label ("FinalPoints", clear);

		GameStatePanel state = Add<GameStatePanel> (clear);
		state.isLevelClearState = true;
		state.luckyLevels = new[] { 2, 5, 9, 14, 20 };
		state.CoinSound = coins;
		state.ref_BonusText = Label ("BonusText", clear);
		state.ref_Bonus_btn = Tap ("BonusButton", clear);
		// The bonus button starts off, so "press BonusButton ..." prints that it is not
		// interactable until a script turns it on.
		state.ref_Bonus_btn.interactable = false;
		state.ref_Locker = Add<Image> (Make ("Locker", clear));
		state.ref_HandPointing = Hidden (Make ("HandPointing", clear));
		state.ref_inventory = Add<Image> (Make ("Inventory", clear));
		state.ref_inventorySprites = new[] { Art<Sprite> ("coins10"), Art<Sprite> ("coins30"), Art<Sprite> ("coins100") };
		CongratsPanel bonusPopup = Popup ("BonusCongrats", clear);
		state.ref_congratsPanel = bonusPopup.gameObject;
		// The bonus message is the popup's own message label, so writing it fills the popup.
		state.ref_bonusMsg = bonusPopup.ref_message;
		DoubleRewerdChecker twice = Add<DoubleRewerdChecker> (clear);
		twice.CoinSound = coins;
		twice.ref_cash = Label ("LevelCash", clear);
		Tap ("DoubleReward", clear);
		twice.ref_congratesPanel = Popup ("DoubleCongrats", clear).gameObject;
		// The panel is hidden only after its children are made; those stay active themselves but
		// are not activeInHierarchy until the panel is shown.
		Hidden (clear);

		GameObject store = Make ("InGameStore");
		IngameStore shop = Add<IngameStore> (store);
		shop.ref_store = Make ("Store", store);
		Tap ("CloseStore", shop.ref_store);
	}
}
