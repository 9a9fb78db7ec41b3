/*
 * Checks the menu scene's start-up screen, daily bonus, coin offers, rival search and quit dialog.
 * Scripts are called by name with press, and timed changes are bracketed between two waits. Coin
 * checks start from the 500 TotalCoins a fresh game shows in these tests, and dates are written
 * into PlayerPrefs beforehand to place the last login or offer in the past.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Game {

	[Fact]
	public void StartUpScreenShowsTitleThenLoadingThenHides () {
		// At 0.5 s the title is still hidden, and by 0.54 s it shows; the loading text and bar
		// follow within another second, and the whole StartUp panel is gone about two seconds
		// after that.
		Start ("menu", "wait 0.5");
		Assert.False (Shown ("Title"));
		Play ("wait 0.04");
		Assert.True (Shown ("Title"));
		Assert.False (Shown ("LoadingText"));
		Play ("wait 1");
		Assert.True (Shown ("LoadingText") && Shown ("LoadingBar"));
		Play ("wait 2");
		Assert.False (Shown ("StartUp"));
	}

	[Fact]
	public void DailyBonusPaysTodayOnce () {
		// The bonus panel appears between 0.9 s and 1.1 s after the scene starts.
		Start ("menu", "wait 0.9");
		Assert.False (Shown ("DailyBonus"));
		Play ("wait 0.2");
		Assert.True (Shown ("DailyBonus"));
		Assert.Equal ("X100", TextOf ("Day1Amount"));
		Assert.Contains ("not interactable", Play ("press Day2 RewardCollected_Day2"));
		string said = Play ("press Day1 RewardCollected_Day1");
		Assert.Contains ("Sound coins", said);
		// 600 is the 500 starting coins plus the X100 of day one.
		Assert.Equal (600, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.True (Shown ("Day1Tick"));
		Assert.False (Get<Button> ("Day1").interactable);
		Play ("press CloseBonus ClosePress");
		Assert.False (Shown ("DailyBonus"));
	}

	[Theory]
	[InlineData (23, false)]
	[InlineData (25, true)]
	public void DailyBonusWaitsMoreThanADay (int hoursAgo, bool offered) {
		PlayerPrefs.SetInt ("HasLogin", 0);
		PlayerPrefs.SetString ("LoginDayTime", DateTime.Now.AddHours (-hoursAgo).ToString ());
		Start ("menu", "wait 1.1");
		Assert.Equal (offered, Shown ("DailyBonus"));
	}

	[Fact]
	public void DayCounterTicksCollectedDaysAndGoesBackAfterDaySeven () {
		// With six days collected, day seven is offered; taking it plays a skippable video, resets
		// the counter to 0 and adds 500, bringing 500 to 1000.
		PlayerPrefs.SetInt ("CurrentGiftCollected", 6);
		Start ("menu", "wait 1.1");
		Assert.True (Shown ("Day6Tick"));
		Assert.False (Shown ("Day7Tick"));
		Assert.True (Get<Button> ("Day7").interactable);
		Assert.Contains ("skippable video", Play ("press Day7 RewardCollected_Day7"));
		Assert.Equal (0, PlayerPrefs.GetInt ("CurrentGiftCollected"));
		Assert.Equal (1000, PlayerPrefs.GetInt ("TotalCoins"));

		// Reloading with one day collected and the last login two days back offers day two, this
		// time with an interstitial.
		PlayerPrefs.SetInt ("CurrentGiftCollected", 1);
		PlayerPrefs.SetString ("LoginDayTime", DateTime.Now.AddDays (-2).ToString ());
		Play ("load menu", "wait 1.1");
		Assert.Contains ("interstitial", Play ("press Day2 RewardCollected_Day2"));
	}

	[Fact]
	public void CoinOffersPayAndTheFreeOneWaits () {
		// The free offer pays 50, taking 500 to 550, and then shows a countdown. A second tap only
		// opens MiniPanel, while the video offer still pays 100, reaching 650.
		Start ("menu", "wait 0.1", "press CoinsButton setScreen 1", "wait 0.1", "press FreeOffer BtnClicked 0", "wait 0.2");
		Assert.Equal (550, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Equal ("You have been awarded with 50 dollars.", TextOf ("CongratsMessage"));
		Play ("press CongratsClose disableCongratsPanel", "wait 0.1");
		Assert.StartsWith ("Collect in", TextOf ("TimeRemaining"));
		Play ("press FreeOffer BtnClicked 0", "wait 0.2");
		Assert.True (Shown ("MiniPanel"));
		Assert.Equal (550, PlayerPrefs.GetInt ("TotalCoins"));
		Assert.Contains ("rewarded video", Play ("press VideoOffer BtnClicked 1", "wait 0.2"));
		Assert.Equal (650, PlayerPrefs.GetInt ("TotalCoins"));
		Play ("press CloseOffers disableMe");
		Assert.Equal ("650", TextOf ("Cash"));
		Assert.True (Shown ("MainScreen"));
		Assert.False (Shown ("CoinOffers"));
	}

	[Theory]
	[InlineData (119, "Collect in", 500)]
	[InlineData (121, "50 $", 550)]
	public void FreeOfferComesBackAfterTwoHours (int minutesAgo, string shown, int coinsAfterTap) {
		PlayerPrefs.SetString ("NowDate", DateTime.Now.AddMinutes (-minutesAgo).ToBinary ().ToString ());
		Start ("menu", "wait 0.1", "press CoinsButton setScreen 1", "wait 0.1");
		Assert.StartsWith (shown, TextOf ("TimeRemaining"));
		Play ("press FreeOffer BtnClicked 0", "wait 0.2");
		Assert.Equal (coinsAfterTap, PlayerPrefs.GetInt ("TotalCoins", 500));
	}

	[Fact]
	public void RivalSearchStopsOnARivalAndSetsThePrize () {
		// At level 3 the rival found must be one of places 10 to 19 of this name list, and its fee
		// of 300 gives a prize and Game_Cash of 600.
		var names = new EnemySelection ().Names;
		Start ("menu", "set GameController SelectedLevel 3", "wait 0.1", "press PlayButton setScreen 2", "press Level1 setScreen 3", "wait 0.5");
		Assert.False (Shown ("PlayRace"));
		// Three searches in a row must each settle the same way, and loading the race afterwards
		// keeps Game_Cash at 600.
		for (int search = 0; search < 3; search++) {
			Play ("press Level1 setScreen 3", "wait 3");
			Assert.True (Shown ("PlayRace"));
			Assert.InRange (Array.IndexOf (names, TextOf ("RivalName")), 10, 19);
			Assert.Equal ("300", TextOf ("RivalFee"));
			Assert.Equal ("600", TextOf ("Prize"));
			Assert.Equal (600, GameController.Instance.Game_Cash);
			Play ("press BackFromSearch disableMe");
			Assert.True (Shown ("LevelChoice"));
			Assert.False (Shown ("RivalSearch"));
		}
		Play ("load level");
		Assert.Equal (600, GameController.Instance.Game_Cash);
	}

	[Fact]
	public void QuitDialogAnswersAndOpensItsLinks () {
		Start ("menu", "wait 0.1", "press QuitButton setScreen 4", "press No NoPressed");
		Assert.True (Shown ("MainScreen"));
		Assert.False (Shown ("QuitDialog"));
		string said = Play ("press QuitButton setScreen 4", "press MoreGames MoreGamesPressed", "press RateUs RateUsPressed",
			"press Game1 Game1Pressed", "press Game2 Game2Pressed", "press Game3 Game3Pressed");
		// Split gives one more piece than there are matches: five links, one for each press made
		// after the dialog reopens.
		Assert.Equal (5, said.Split ("OpenURL https://").Length - 1);
		Assert.Contains ("Quit", Play ("press Yes YesPressed"));
		Assert.True (Engine.quit);
	}
}
