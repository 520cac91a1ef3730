/*
 * Builds menu and race scenes through Scenes and checks which objects show, what is saved in
 * PlayerPrefs and what is printed. Each test first runs the constructor, which resets the static
 * state. Printed captures console output during an action so that loads, ads and Android calls can
 * be counted. StartedRace builds a race, runs Update until the countdown ends, and sets the
 * player's waypoint before the tests cross the finish.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Game state is static, so every test lives in this one class and they run one at a time.
public class GameTests {

	/// <summary>
	/// xUnit creates a new instance for each test, so this runs before every test. With deltaTime
	/// 1, the 3-second countdown ends after three Update rounds.
	/// </summary>
	public GameTests () {
		foreach (string key in new [] { "Rupees", "LevelUnlock", "SelectBike", "Music", "FX" })
			PlayerPrefs.SetInt (key, 0);
		CarCheckPoint.totalLap = 1;
		Time.deltaTime = 1;
	}

	/// <summary>
	/// Counts the occurrences of text in the output written during action. Splitting on text gives
	/// one more piece than there are occurrences: two occurrences give three pieces. The finally
	/// block restores the console even if action throws.
	/// </summary>
	static int Printed (string text, Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ().Split (text).Length - 1;
	}

	/// <summary>
	/// Expects the object to have an Animator. GetBool gives false for a name that was never set.
	/// </summary>
	static bool Animated (GameObject animated, string name) {
		return animated.GetComponent<Animator> ().GetBool (name);
	}

	static CheckPoint StartedRace (int level) {
		// Selects Bike1 as the player's bike.
		PlayerPrefs.SetInt ("SelectBike", 1);
		CheckPoint race = Scenes.RaceScene (level);
		while (!StartCountDown.start)
			Scenes.Send ("Update");
		race.playerTransform.GetComponent<RMCRealisticMotorcycleController> ().currentWaypoint = 1;
		return race;
	}

	[Fact]
	public void MenuStartShowsFirstBikeSavedSwitchesAndMoney () {
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.SetInt ("Rupees", 500);
		MainMenu menu = Scenes.MenuScene ();
		Assert.Equal ("Bike1", Scenes.Shown (menu.Bike));
		Assert.Equal ("MusicOnBtn FXOffBtn", Scenes.Buttons (menu));
		Assert.Equal ("$500", menu.myMoney.text);
	}

	[Fact]
	public void ShowroomShowsOneBikeAtATimeWithinBounds () {
		MainMenu menu = Scenes.MenuScene ();
		menu.Next ();
		menu.MyBike ();
		Assert.True (menu.MyBikeMenu.activeSelf);
		Assert.Equal ("Bike1", Scenes.Shown (menu.Bike));
		menu.Next ();
		Assert.Equal ("Bike2", Scenes.Shown (menu.Bike));
		menu.Previous ();
		menu.Previous ();
		Assert.Equal ("Bike1", Scenes.Shown (menu.Bike));
		menu.Next ();
		menu.Next ();
		menu.Next ();
		Assert.Equal ("Bike3", Scenes.Shown (menu.Bike));
		menu.Previous ();
		menu.MyBikeBack ();
		Assert.False (menu.MyBikeMenu.activeSelf);
		Assert.Equal ("Bike2", Scenes.Shown (menu.Bike));
	}

	[Fact]
	public void PlaySavesPickedBikeAndLoadsLevelSelection () {
		MainMenu menu = Scenes.MenuScene ();
		menu.MyBike ();
		menu.Next ();
		menu.MyBikeBack ();
		Assert.Equal (1, Printed ("Loading scene LevelSelection", menu.Play));
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectBike"));
		Assert.True (menu.Loading.activeSelf);
	}

	[Fact]
	public void SettingsSlideInAndBack () {
		MainMenu menu = Scenes.MenuScene ();
		menu.Setting1 ();
		Assert.True (Animated (menu.Menu, "Menuout") && Animated (menu.Setting, "SettingIn"));
		menu.SettingBack ();
		Assert.False (Animated (menu.Menu, "Menuout") || Animated (menu.Setting, "SettingIn"));
	}

	[Fact]
	public void MusicAndFXSwitchesAreSavedForTheNextStart () {
		MainMenu menu = Scenes.MenuScene ();
		menu.MusicOff ();
		menu.FXOff ();
		Assert.Equal ("MusicOnBtn FXOnBtn", Scenes.Buttons (menu));
		menu = Scenes.MenuScene ();
		Assert.Equal ("MusicOnBtn FXOnBtn", Scenes.Buttons (menu));
		menu.MusicOn ();
		menu.FXOn ();
		Assert.Equal ("MusicOffBtn FXOffBtn", Scenes.Buttons (menu));
		Assert.Equal ("MusicOffBtn FXOffBtn", Scenes.Buttons (Scenes.MenuScene ()));
	}

	[Fact]
	public void MoreGamesOpensTheStore () {
		MainMenu menu = Scenes.MenuScene ();
		Assert.Equal (1, Printed ("Opening https://play.google.com/store/apps/dev?id=", menu.More));
	}

	[Fact]
	public void NotificationIsSentOnceAtStart () {
		// MenuScene is built inside Printed, so the Android call made at Start is captured.
		Assert.Equal (1, Printed ("notifications.Notifier.sendNotification(", () => Scenes.MenuScene ()));
	}

	[Fact]
	public void RaceStartsOnSelectedBikeAndWaitsForCountdown () {
		PlayerPrefs.SetInt ("SelectBike", 2);
		// Set to 1 before the race is built, to check that CarCheckPoint.Start resets it to 0.
		CarCheckPoint.currentLap = 1;
		CheckPoint race = Scenes.RaceScene (2);
		Assert.Equal ("Bike2", race.playerTransform.gameObject.name);
		Assert.False (race.scoreCard.activeSelf);
		Assert.Equal ("0", race.Lap.text);
		Assert.Equal ("/1\nLap", race.TotalLap1.text);
		Assert.Equal (0, CarCheckPoint.currentLap);
		// Before any crossing, a lap count equal to totalLap should print no ad and leave the
		// score card hidden.
		CarCheckPoint.currentLap = 1;
		Assert.Equal (0, Printed ("Ad shown", () => Scenes.Send ("Update")));
		Assert.False (race.scoreCard.activeSelf);
	}

	[Fact]
	public void PlayerLapCountsOnlyOnItsCheckpointNearTheStart () {
		CarCheckPoint.totalLap = 3;
		CheckPoint race = StartedRace (2);
		// Waypoint 4 counts no lap and waypoint 3 counts one. A CarCheckPoint aimed at another
		// object adds nothing here.
		race.playerTransform.GetComponent<RMCRealisticMotorcycleController> ().currentWaypoint = 4;
		Scenes.Cross (race, race.playerTransform);
		Assert.Equal (0, CarCheckPoint.currentLap);
		race.playerTransform.GetComponent<RMCRealisticMotorcycleController> ().currentWaypoint = 3;
		Scenes.Cross (race, race.playerTransform);
		Assert.Equal ("2", race.Lap.text);
		Assert.Equal ("/3\nLap", race.TotalLap1.text);
		race.playerTransform.GetComponent<CarCheckPoint> ().checkPoint = new GameObject ("Other");
		Scenes.Cross (race, race.playerTransform);
		Assert.Equal (1, CarCheckPoint.currentLap);
	}

	[Fact]
	public void AILapsAndFinishingOrder () {
		CheckPoint race = StartedRace (2);
		// Crossing in the order AI2, Bike1, AI3 should fill the name texts in that order.
		Scenes.Cross (race, race.Enemy [1]);
		Scenes.Cross (race, race.playerTransform);
		Scenes.Cross (race, race.Enemy [0]);
		// Racers that drive on through another checkpoint trigger are not placed there again.
		CheckPoint other = new GameObject ("Other").AddComponent<CheckPoint> ();
		other.name = race.name.Select (t => new Text ()).ToArray ();
		other.playerTransform = race.playerTransform;
		other.Enemy = race.Enemy;
		foreach (Transform racer in new [] { race.playerTransform, race.Enemy [0], race.Enemy [1] })
			Scenes.Cross (other, racer);
		Assert.All (other.name, t => Assert.Null (t.text));
		Assert.Equal (1, race.Enemy [0].GetComponent<AICheckPoint> ().currentLap);
		Assert.Equal (new [] { "AI2", "Bike1", "AI3" }, race.name.Select (t => t.text));
		// Second place earns no prize.
		Assert.Equal (0, PlayerPrefs.GetInt ("Rupees"));
		Assert.Equal (0, PlayerPrefs.GetInt ("LevelUnlock"));
	}

	[Fact]
	public void WinningPaysLevelPrizeAndNeverLowersUnlock () {
		// Level 5 should pay 15000 and set LevelUnlock to 6. Level 3 then adds 12000 (27000 −
		// 15000), and LevelUnlock stays at 6.
		CheckPoint race = StartedRace (5);
		Scenes.Cross (race, race.playerTransform);
		Assert.Equal ("Bike1", race.name [0].text);
		Assert.Equal (15000, PlayerPrefs.GetInt ("Rupees"));
		Assert.Equal (6, PlayerPrefs.GetInt ("LevelUnlock"));
		race = StartedRace (3);
		Scenes.Cross (race, race.playerTransform);
		Assert.Equal (27000, PlayerPrefs.GetInt ("Rupees"));
		Assert.Equal (6, PlayerPrefs.GetInt ("LevelUnlock"));
	}

	[Fact]
	public void FinishedRaceShowsScoreCardAndOneAd () {
		CheckPoint race = StartedRace (2);
		// The player's crossing finishes the race, and three later Update rounds should still
		// print exactly one ad.
		Scenes.Cross (race, race.playerTransform);
		Assert.Equal (1, Printed ("Ad shown", () => {
			for (int frame = 0; frame < 3; frame++)
				Scenes.Send ("Update");
		}));
		Assert.True (race.scoreCard.activeSelf);
	}
}
