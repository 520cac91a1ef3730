using UnityEngine;
using Xunit;

// Game state is static, so every test lives in this one class and they run one at a time.
public class GameTests {

	public GameTests () {
		foreach (string key in new [] { "Rupees", "LevelUnlock", "SelectBike", "Music", "FX" })
			PlayerPrefs.SetInt (key, 0);
		CarCheckPoint.totalLap = 1;
		Time.deltaTime = 1;
	}

	static CheckPoint StartedRace (int level, int selectBike) {
		PlayerPrefs.SetInt ("SelectBike", selectBike);
		CheckPoint race = Scenes.RaceScene (level);
		while (!StartCountDown.start)
			Scenes.Send ("Update");
		return race;
	}

	[Fact]
	public void PlayerWinsRace () {
		CheckPoint race = StartedRace (3, 1);
		race.playerTransform.GetComponent<RMCRealisticMotorcycleController> ().currentWaypoint = 1;
		Scenes.Cross (race, race.playerTransform);
		Assert.Equal ("Bike1", race.name [0].text);
		Assert.Equal (12000, PlayerPrefs.GetInt ("Rupees"));
		Assert.Equal (4, PlayerPrefs.GetInt ("LevelUnlock"));
	}
}
