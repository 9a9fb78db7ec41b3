/*
 * Checks the older menu scenes, main_menu2 and car_selection, through clicks at screen points.
 * Results are read from static fields such as main_menu.game_mode and car_selection.car_selected,
 * from PlayerPrefs, and from printed output. The Game constructor resets the engine before each
 * test, so PlayerPrefs set before Start are what the scene reads.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class LegacyTests : Game {

	[Theory]
	[InlineData (200, 1)]
	[InlineData (500, 2)]
	public void ModePickerSetsTheModeAndLoadsTheRace (int x, int mode) {
		// The last wait gives the chosen scene a frame to build, so that Player can be found.
		string said = Start ("main_menu2", "wait 0.1", "click " + x + " 200", "wait 0.1");
		Assert.Equal (mode, main_menu.game_mode);
		Assert.Contains ("LoadLevel level", said);
		Assert.NotNull (Find ("Player"));
	}

	[Fact]
	public void TrackPickerPicksTheDesertOrGoesToTheCars () {
		Assert.Contains ("LoadLevel level", Start ("main_menu2", "wait 0.1", "click 275 350"));
		Assert.Equal (1, location_selection.track_selected);
		Assert.Contains ("LoadLevel car_selection", Start ("main_menu2", "wait 0.1", "click 975 700", "wait 0.1"));
		Assert.NotNull (Find ("CarSelection"));
	}

	[Fact]
	public void CarPickerCyclesBuysAndPlays () {
		PlayerPrefs.SetInt ("user_cash", 3500);
		// Two taps right from the first car reach car 3. Its price of 3000 against 3500 cash
		// leaves 500 after the first play tap buys it; the second play tap then loads the race.
		Start ("car_selection", "wait 0.1", "click 1175 375", "click 1175 375");
		Assert.Equal (3, car_selection.car_selected);
		Assert.Contains ("Label 3000 (540, 520, 200, 60)", Play ("show"));
		Play ("click 640 650");
		Assert.Equal (500, PlayerPrefs.GetInt ("user_cash"));
		Assert.Contains ("LoadLevel level2", Play ("click 640 650", "wait 0.1"));
		Assert.Equal (3, car_selection.car_selected);
		Assert.Contains ("LoadLevel main_menu2", Start ("car_selection", "wait 0.1", "click 80 60", "wait 0.1"));
	}

	[Fact]
	public void CarIndexWrapsBothWays () {
		// One step left from the first car wraps to 6, and one step right from 6 wraps back to 1,
		// so the picker holds six cars.
		Start ("car_selection", "wait 0.1", "click 100 375");
		Assert.Equal (6, car_selection.car_selected);
		Play ("click 1175 375");
		Assert.Equal (1, car_selection.car_selected);
	}

	[Theory]
	[InlineData (3000, 0)]
	[InlineData (3001, 1)]
	public void BuyingNeedsMoreCashThanThePrice (int cash, int owned) {
		PlayerPrefs.SetInt ("user_cash", cash);
		Start ("car_selection", "wait 0.1", "click 1175 375", "click 1175 375", "click 640 650");
		Assert.Equal (owned, PlayerPrefs.GetInt ("car_locked3"));
		Assert.Equal (owned == 1 ? 1 : cash, PlayerPrefs.GetInt ("user_cash"));
	}

	[Fact]
	public void MenuBackdropLoadsPrefsDriftsSpinsAndResendsAchievements () {
		PlayerPrefs.SetString ("Music", "yes");
		PlayerPrefs.SetInt ("ach_unlocked_3", 1);
		PlayerPrefs.SetInt ("ach_unlocked_7", 1);
		Assert.Contains ("banner asked for", Start ("main_menu2", "wait 1"));
		var backdrop = Get<main_menu_car> ("MainCamera");
		Assert.Same (backdrop.music_btn.active, backdrop.music_btn.normal);
		Assert.Same (backdrop.sound_btn.focused, backdrop.sound_btn.normal);
		Assert.Equal (1, PlayerPrefs.GetInt ("control_modes"));
		Assert.Equal (1, InGameGUI.control_modes);
		Assert.Equal (40f, Find ("MainCamera").transform.position.z, 1);
		Assert.Equal (30f, Find ("Model").transform.eulerAngles.y, 1);
		string said = Play ("press MainCamera check_ach");
		// Each unlocked achievement in PlayerPrefs is sent again, 3 then 7, one line each; Replace
		// drops carriage returns so the check holds under either newline style.
		Assert.Equal ("Achievements: unlock 3\nAchievements: unlock 7\n", said.Replace ("\r", ""));
		// is_info is private, so reflection sets it in order to check that Escape clears it.
		FieldInfo info = typeof (main_menu_car).GetField ("is_info", BindingFlags.NonPublic | BindingFlags.Instance);
		info.SetValue (backdrop, true);
		Play ("key Escape");
		Assert.False ((bool)info.GetValue (backdrop));
	}

	[Fact]
	public void SavedControlModeIsKept () {
		// A saved mode of 2 is neither replaced by the 1 that a fresh player gets nor kept out of
		// InGameGUI.control_modes.
		PlayerPrefs.SetInt ("control_modes", 2);
		Start ("main_menu2", "wait 0.1");
		Assert.Equal (2, PlayerPrefs.GetInt ("control_modes"));
		Assert.Equal (2, InGameGUI.control_modes);
	}
}
