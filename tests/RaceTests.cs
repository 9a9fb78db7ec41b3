/*
 * Drives the race scene with set, press, trigger, collide and wait commands and checks rivals, HUD
 * labels, PlayerPrefs and printed output. Race sets the level before the first frame and closes
 * the store so the race can run. Waits are seconds of game time, and many checks bracket a timed
 * event, 3.9 s not yet and 4.1 s done.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RaceTests : Game {

	/// <summary>The race scene at a level, its store closed.</summary>
	static string Race (int level, params string[] commands) {
		// The level is set before the first wait, so the scene's scripts read it when they start;
		// closing the store lets the race begin.
		return Start ("level", "set GameController SelectedLevel " + level, "wait 0.1", "press CloseStore disableStore") + Play (commands);
	}

	static Enemy_Bike_AI Rival () {
		return Get<Enemy_Bike_AI> ("Rival");
	}

	[Fact]
	public void RaceWaitsBehindTheStore () {
		Start ("level", "wait 1");
		Assert.True (Shown ("Store"));
		// While the store is up the rival doesn't move; after it closes, one second carries it
		// more than 20 units.
		float z = Find ("Rival").transform.position.z;
		Play ("wait 1");
		Assert.Equal (z, Find ("Rival").transform.position.z);
		Play ("press CloseStore disableStore", "wait 1");
		Assert.False (Shown ("Store"));
		Assert.True (Find ("Rival").transform.position.z > z + 20);
	}

	[Theory]
	[InlineData (5, false, false, false)]
	[InlineData (7, true, false, false)]
	[InlineData (10, true, true, false)]
	[InlineData (15, true, true, true)]
	public void ExtraRivalsComeByLevelBand (int level, bool second, bool third, bool fourth) {
		// Level 5 has only the main rival; 7 adds Bike_2, 10 adds Bike_3 and 15 adds Bike_4.
		Race (level);
		Assert.Equal (new[] { second, third, fourth }, new[] { Shown ("Bike_2"), Shown ("Bike_3"), Shown ("Bike_4") });
	}

	[Theory]
	[InlineData (1, 2)]
	[InlineData (6, 3)]
	[InlineData (11, 4)]
	public void RacingSpeedRampsByLevelBandUpToTheCap (int level, float step) {
		// To_Beat_player is pushed out of reach. After 2.1 s the speed is the base of 25 plus a
		// step of 2, 3 or 4 by level band, and 30 s more keep it at or below the cap of 45,
		// reaching 45 above level 5.
		Race (level, "set Distance_Calculation To_Beat_player 100000", "wait 2.1");
		Assert.Equal (25 + step, Rival ().Enim_Racing_Speed);
		Play ("wait 30");
		Assert.InRange (Rival ().Enim_Racing_Speed, level > 5 ? 45 : 25, 45);
	}

	[Fact]
	public void RivalChangesLaneForACarAheadUnlessACarIsAtThatSide () {
		// With a car both ahead and at the left the bike ends at x 34.8407; once the left clears,
		// the same car ahead moves it to about 31.84.
		Race (1, "trigger Rival_Left Car1", "trigger Rival_Ahead Car1", "wait 1");
		Assert.Equal (34.8407f, Find ("Rival").transform.position.x);
		Play ("untrigger Rival_Left Car1", "trigger Rival_Ahead Car1", "wait 1");
		Assert.Equal (31.84f, Find ("Rival").transform.position.x, 1);
		// The clamp runs before the frame's lane step, so the bike ends a frame at most one step past the edge.
		Play ("set Rival _Move_Left true", "wait 3");
		Assert.InRange (Find ("Rival").transform.position.x, 24f - 6 * 0.02f, 24f);
	}

	[Fact]
	public void KillingRivalMatchesThePlayerAheadOfIt () {
		// The mode is set before the first frame; a player in the front trigger makes the killing
		// rival take speed 45.
		Start ("level", "set Rival Mode_Is Killing", "wait 0.1", "press CloseStore disableStore", "trigger Rival_Front Player");
		Assert.Equal (45, Rival ().Speed);
	}

	[Fact]
	public void TwoBatHitsKillTheRivalAndWinUpToLevelThree () {
		// Each bat hit takes half the health, 1 to 0.5 and then 0, which kills. LevelClear
		// replaces the KillTicker between 3.9 s and 4.1 s after the kill.
		string said = Race (1, "trigger Rival Bat");
		Assert.Contains ("Rival plays animation Hit", said);
		Assert.Equal (0.5f, Get<UISlider> ("Rival_Health").value);
		said = Play ("trigger Rival Bat");
		Assert.Contains ("Rival plays animation die", said);
		Assert.Contains ("Adding Force In y direction", said);
		Assert.Contains ("Player plays animation win", said);
		Assert.True (Shown ("KillTicker"));
		Play ("wait 3.9");
		Assert.False (Shown ("LevelClear"));
		Play ("wait 0.2");
		Assert.True (Shown ("LevelClear"));
		Assert.False (Shown ("KillTicker"));
	}

	[Fact]
	public void KillAtLevelFourBringsANewRivalToChase () {
		Race (4, "set Player player_speed 45", "wait 3.1", "trigger Rival Bat", "trigger Rival Bat");
		GameObject rival = Find ("NewRival(Clone)");
		// The second hit brings a clone 150 units ahead of the dead rival's z; it is shown after
		// the next frame, along with the chase text.
		Assert.Equal (Find ("Rival").transform.position.z + 150, rival.transform.position.z);
		Play ("wait 0.1");
		Assert.True (rival.activeInHierarchy);
		Assert.Equal ("Chase the Biker ", TextOf ("DistanceText"));
	}

	[Fact]
	public void PlayersSideCollidersAndKickWorkForAWhile () {
		// The punch and foot colliders open together. The foot closes within 0.6 s while the punch
		// lasts under 1.1 s. A kick 0.8 s after the first leaves Leg closed, and one 1.1 s after
		// opens it again.
		Race (1, "trigger Rival right_collider", "trigger Rival left_collider");
		Assert.True (Get<BoxCollider> ("Rival_Punch").enabled && Get<BoxCollider> ("Rival_Foot").enabled);
		Play ("wait 0.6");
		Assert.True (Get<BoxCollider> ("Rival_Punch").enabled);
		Assert.False (Get<BoxCollider> ("Rival_Foot").enabled);
		Play ("wait 0.5", "press Player kickk");
		Assert.False (Get<BoxCollider> ("Rival_Punch").enabled);
		Assert.True (Get<BoxCollider> ("Leg").enabled);
		Play ("wait 0.8", "press Player kickk");
		Assert.False (Get<BoxCollider> ("Leg").enabled);
		Play ("wait 0.3", "press Player kickk");
		Assert.True (Get<BoxCollider> ("Leg").enabled);
	}

	[Fact]
	public void FiveCarCrashesDropTheRivalUntilItRecovers () {
		// Four crashes leave the health full; the fifth drops the rival to speed 0, and 2.1 s
		// later it drives again at full health.
		Race (1, "collide Rival Car1", "collide Rival Car1", "collide Rival Car1", "collide Rival Car1");
		Assert.Equal (1f, Get<UISlider> ("Rival_Health").value);
		Assert.Contains ("Rival plays animation die", Play ("collide Rival Car1"));
		Assert.Equal (0, Rival ().Enim_Racing_Speed);
		Assert.Contains ("Rival plays animation drive_loop", Play ("wait 2.1"));
		Assert.Equal (1f, Get<UISlider> ("Rival_Health").value);
	}

	[Fact]
	public void RocketEndsTheGame () {
		// A rocket hit brings the game-over panel between 3.9 s and 4.1 s later and stops time
		// with timeScale 0.
		Race (1, "trigger Rival Rocket");
		Assert.True (Shown ("RocketTicker"));
		Play ("wait 3.9");
		Assert.False (Shown ("GameOverPanel"));
		Play ("wait 0.2");
		Assert.True (Shown ("GameOverPanel"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void HitSlowsTheRivalDownToAFloor () {
		// A hit takes 10 off the racing speed: 45 gives 35, but 28 stops at the floor of 25 rather
		// than going to 18.
		Race (1, "set Rival Enim_Racing_Speed 45", "press Rival I_Am_Hit_Slow_Down");
		Assert.Equal (35, Rival ().Enim_Racing_Speed);
		Play ("set Rival Enim_Racing_Speed 28", "press Rival I_Am_Hit_Slow_Down");
		Assert.Equal (25, Rival ().Enim_Racing_Speed);
	}

	[Fact]
	public void DistanceLabelIsGreenAheadAndRedBehind () {
		Race (1, "wait 0.1");
		Assert.Equal (Color.red, Get<Text> ("DistanceText").color);
		Play ("set Player player_speed 100", "wait 1");
		Assert.Equal (Color.green, Get<Text> ("DistanceText").color);
	}

	[Fact]
	public void StoppedPlayerLosesByDistance () {
		// At speed 5 the player loses within 7 s, but the speed is zeroed only once the game-over
		// panel shows, within 3 s more.
		string said = Race (1, "set Player player_speed 5", "wait 7");
		Assert.True (Shown ("LostText"));
		Assert.Contains ("Sound game_over", said);
		Assert.Equal (5, Get<player_controls> ("Player").player_speed);
		Play ("wait 3");
		Assert.True (Shown ("GameOverPanel"));
		Assert.Equal (0, Get<player_controls> ("Player").player_speed);
	}

	[Fact]
	public void FastPlayerWinsByDistance () {
		// At speed 200 the lead passes 250 m within 5 s; a Game_Cash of 100 shows as $200, and
		// level 2 is unlocked.
		string said = Race (1, "set GameController Game_Cash 100", "set Player player_speed 200", "wait 2");
		Assert.Contains ("Player plays animation win", said);
		Play ("wait 3");
		Assert.Equal ("You Have beat your Opponent 250.m", Get<UILabel> ("DistanceTicker").text);
		Play ("wait 4.1");
		Assert.True (Shown ("LevelClear"));
		Assert.Equal ("$200", Get<UILabel> ("Show_Winning_Price").text);
		Assert.Equal ("1", Get<UILabel> ("Close_Calls_Distance").text);
		var hud = Get<InGameGUI> ("HUD");
		Assert.True (hud.hs_dis_travelled > 250);
		// Substring(2) drops the label's two leading characters before the number.
		Assert.Equal (hud.final_cash + 200, int.Parse (Get<UILabel> ("Reward_Show_Total").text.Substring (2)));
		// The panel is filled once, before the level's pay reaches TotalCoins.
		Assert.Equal (hud.final_cash + 200, int.Parse (TextOf ("FinalPoints")));
		Assert.False (Shown ("HUD"));
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockedLevel"));
	}

	[Fact]
	public void RewardsComeFromTheRide () {
		// In mode 2, five seconds at 40 cover about 200 units, all counted as opposite-direction
		// distance, and the cash split of 20, 20, 0 and 40 sums to 80.
		main_menu.game_mode = 2;
		Race (1, "set Player player_speed 40", "wait 5");
		var hud = Get<InGameGUI> ("HUD");
		Assert.InRange (hud.distance_travelled, 200f, 201f);
		Assert.Equal (0f, hud.hs_dis_travelled);
		Assert.Equal (hud.distance_travelled, hud.op_dir_dis);
		Assert.Equal (1, hud.close_overtakes);
		hud.call_game_end ();
		Assert.Equal (new[] { 20, 20, 0, 40 }, hud.cashier);
		Assert.Equal (80, hud.final_cash);
	}

	[Fact]
	public void WonLevelNeverLocksAHigherOne () {
		// A saved unlock of 5 stays 5 after level 1 is won.
		PlayerPrefs.SetInt ("UnlockedLevel", 5);
		Race (1, "set Player player_speed 200", "wait 10");
		Assert.True (Shown ("LevelClear"));
		Assert.Equal (5, PlayerPrefs.GetInt ("UnlockedLevel"));
	}

	[Fact]
	public void AboveLevelFiveTheFarthestRivalCountsAndKillingAllWins () {
		// With the player and the rival held still and the rival's next racing time pushed out,
		// the distance shown is that of the farthest rival, Bike_2, within 2 units below its z.
		Race (7, "set Player player_speed 0", "set Rival Enim_Racing_Speed 0", "set Rival Racing_Next_Time 1000", "wait 2");
		Assert.InRange (int.Parse (TextOf ("DistanceText")), Find ("Bike_2").transform.position.z - 2, Find ("Bike_2").transform.position.z);
		// A killed leader is gone 4.5 s later, and the gap is then the rival's that is left.
		Play ("trigger Bike_2 Bat", "trigger Bike_2 Bat", "wait 4.6");
		Assert.Null (Find ("Bike_2"));
		Assert.InRange (int.Parse (TextOf ("DistanceText")), Find ("Rival").transform.position.z - 2, Find ("Rival").transform.position.z);
		// Killing the last rival shows the all-killed ticker, and the all-bikers line is printed
		// exactly once before LevelClear.
		string said = Play ("trigger Rival Bat", "trigger Rival Bat", "wait 4.6");
		Assert.Equal ("You Have Killed all your Opponents", Get<UILabel> ("DistanceTicker").text);
		said += Play ("wait 4.1");
		Assert.True (Shown ("LevelClear"));
		Assert.Equal (1, said.Split ("all bikers are destroyed").Length - 1);
	}

	[Fact]
	public void LevelClearPaysAndLuckyLevelPaysOnce () {
		Race (2, "set GameController Game_Cash 100", "set Player player_speed 200", "wait 10");
		// 660 is the 500 starting coins plus the 100 of Game_Cash plus 2 × 30 for level 2. The
		// lucky bonus then adds 10, 30 or 100 once, the doubled reward adds 200, and LevelCash
		// shows 160, that is, 100 plus 60.
		Assert.Equal (500 + 100 + 2 * 30, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.True (Get<Button> ("BonusButton").interactable);
		Play ("press BonusButton bonusClick");
		Assert.Contains (PlayerPrefs.GetInt ("TotalCoins") - 660, new[] { 10, 30, 100 });
		Play ("press BonusCongratsClose disableCongratsPanel");
		Assert.Equal ("Clear Levl:5", TextOf ("BonusText"));
		Assert.Equal (1, PlayerPrefs.GetInt ("luckyLevelStatus0"));
		Assert.Contains ("not interactable", Play ("press BonusButton bonusClick"));
		int coins = PlayerPrefs.GetInt ("TotalCoins");
		Play ("press DoubleReward videoClickandComplete");
		Assert.Equal (coins + 200, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal ("160", TextOf ("LevelCash"));
	}

	[Fact]
	public void StartPositionsOfTheRivalsArePrinted () {
		string said = Start ("level", "set GameController SelectedLevel 15", "wait 0.1");
		// At level 15 the first rival starts at z 20 and the fourth at 35.
		Assert.Contains ("Here Is : Enemy[0] Position Is: 20", said);
		Assert.Contains ("Here Is : Enemy[3] Position Is: 35", said);
	}
}
