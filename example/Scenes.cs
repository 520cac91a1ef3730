// Does the engine's part: builds the scenes' objects, calls Start, Update and OnTriggerEnter, and clicks the buttons.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Every object Make has created for the current scene, in creation order. Send reaches only
	/// these objects, and each scene builder clears the list first, so objects from an earlier
	/// scene get no further messages.
	/// </summary>
	public static List<GameObject> scene = new List<GameObject> ();

	/// <summary>
	/// Registers the new object in scene so that Send reaches its components. The tag stays null
	/// unless one is passed.
	/// </summary>
	static GameObject Make (string name, string tag = null) {
		GameObject made = new GameObject (name);
		made.tag = tag;
		scene.Add (made);
		return made;
	}

	/// <summary>
	/// Iterates over a snapshot, because a handler that adds objects to the list would otherwise
	/// make the foreach throw. Objects added during the call only get the next Send.
	/// </summary>
	public static void Send (string method) {
		foreach (GameObject made in scene.ToArray ())
			made.SendMessage (method);
	}

	public static MainMenu MenuScene () {
		scene.Clear ();
		MainMenu menu = Make ("MainMenu").AddComponent<MainMenu> ();
		// Uses reflection to fill each public GameObject field of MainMenu with a new object named
		// after the field. This creates Menu, Setting and MyBikeCylinder before the Animator lines
		// below need them.
		foreach (var field in typeof (MainMenu).GetFields ().Where (f => f.FieldType == typeof (GameObject)))
			field.SetValue (menu, Make (field.Name));
		menu.Menu.AddComponent<Animator> ();
		menu.Setting.AddComponent<Animator> ();
		menu.MyBikeCylinder.AddComponent<Animator> ();
		// Bike is an array, so the field filter above skips it and it is filled here.
		menu.Bike = new [] { Make ("Bike1"), Make ("Bike2"), Make ("Bike3") };
		menu.myMoney = new Text ();
		Make ("Notification").AddComponent<Notification> ();
		// Start is sent last, so every field and the Notification object exist when it runs.
		Send ("Start");
		return menu;
	}

	/// <summary>
	/// The Collider is what Cross passes to OnTriggerEnter.
	/// </summary>
	static GameObject Racer (string name, string tag) {
		GameObject racer = Make (name, tag);
		racer.AddComponent<Collider> ();
		return racer;
	}

	public static CheckPoint RaceScene (int level) {
		scene.Clear ();
		// It is safe to set this here because Start is only sent at the end of the method.
		Application.loadedLevel = level;
		GameObject finish = Make ("Finish");
		CheckPoint checkPoint = finish.AddComponent<CheckPoint> ();
		checkPoint.scoreCard = Make ("ScoreCard");
		checkPoint.name = new [] { new Text (), new Text (), new Text () };
		checkPoint.Lap = new Text ();
		checkPoint.TotalLap1 = new Text ();
		checkPoint.playerBike = new Transform[3];
		// Builds Bike1 to Bike3, each with its CarCheckPoint aimed at the finish. The tests expect
		// SelectBike 2 to make Bike2 the playerTransform.
		for (int i = 0; i < 3; i++) {
			GameObject bike = Racer ("Bike" + (i + 1), "Player");
			bike.AddComponent<CarCheckPoint> ().checkPoint = finish;
			bike.AddComponent<RMCRealisticMotorcycleController> ();
			checkPoint.playerBike [i] = bike.transform;
		}
		checkPoint.Enemy = new [] { Racer ("AI3", "AI3").transform, Racer ("AI2", "AI2").transform };
		foreach (Transform enemy in checkPoint.Enemy)
			enemy.gameObject.AddComponent<AICheckPoint> ().checkPoint = finish;
		Make ("CountDown").AddComponent<StartCountDown> ();
		Send ("Start");
		return checkPoint;
	}

	/// <summary>
	/// Acts as if the racer entered the finish trigger: OnTriggerEnter runs with the racer's
	/// Collider.
	/// </summary>
	public static void Cross (CheckPoint checkPoint, Transform racer) {
		checkPoint.gameObject.SendMessage ("OnTriggerEnter", racer.GetComponent<Collider> ());
	}

	/// <summary>
	/// Joins the names of the active objects with single spaces, in input order. It returns an
	/// empty string when none are active.
	/// </summary>
	public static string Shown (IEnumerable<GameObject> objects) {
		return string.Join (" ", objects.Where (o => o.activeSelf).Select (o => o.name));
	}

	public static string Buttons (MainMenu menu) {
		return Shown (new [] { menu.MusicOnBtn, menu.MusicOffBtn, menu.FXOnBtn, menu.FXOffBtn });
	}

	static void Print (MainMenu menu) {
		Console.WriteLine ("Menu: bike " + Shown (menu.Bike) + ", money " + menu.myMoney.text + ", buttons " + Buttons (menu));
	}

	static void Print (CheckPoint race) {
		// The newline is replaced so that a total such as "/1\nLap" prints on one line.
		Console.WriteLine ("Race: lap " + race.Lap.text + race.TotalLap1.text.Replace ("\n", " ")
			+ ", finished " + string.Join (", ", race.name.Select (t => t.text))
			+ ", score card " + (race.scoreCard.activeSelf ? "shown" : "hidden")
			+ ", Rupees " + PlayerPrefs.GetInt ("Rupees") + ", LevelUnlock " + PlayerPrefs.GetInt ("LevelUnlock"));
	}

	static void Main (string[] args) {
		MainMenu menu = MenuScene ();
		Print (menu);
		foreach (Action click in new Action[] { menu.MyBike, menu.Next, menu.MyBikeBack, menu.MusicOff, menu.Play }) {
			Console.WriteLine ("Clicked " + click.Method.Name);
			click ();
			Print (menu);
		}
		// Uses the level from the first argument, or 2 if there is none. int.Parse throws on
		// non-numeric input.
		CheckPoint race = RaceScene (args.Length > 0 ? int.Parse (args [0]) : 2);
		Print (race);
		// At 0.5 per frame, the 3-second countdown reaches 0 after six Update rounds: 3 − 6 × 0.5
		// = 0.
		Time.deltaTime = 0.5f;
		while (!StartCountDown.start)
			Send ("Update");
		Console.WriteLine ("Countdown over");
		// The tests show that a crossing made at waypoint 4 counts no lap.
		race.playerTransform.GetComponent<RMCRealisticMotorcycleController> ().currentWaypoint = 1;
		foreach (Transform racer in new [] { race.playerTransform, race.Enemy [0], race.Enemy [1] }) {
			Cross (race, racer);
			Console.WriteLine (racer.gameObject.name + " crosses the finish");
			Print (race);
		}
		Send ("Update");
		Print (race);
		// Rebuilding the menu clears the race objects. PlayerPrefs is static, so the saved values
		// carry over.
		Print (MenuScene ());
	}
}
