/*
 * Drives the main menu screen: Start restores the music and effects buttons and the money label
 * from PlayerPrefs and shows the first bike. The button handlers set Animator bools that slide the
 * menu, settings and bike picker in and out. The picker keeps the shown bike's index in count.
 * Next and Previous move count within the Bike array, MyBikeBack keeps that bike shown, and Play
 * saves it before loading the level selection scene asynchronously. Each sound toggle swaps its
 * paired on/off buttons and stores 0 or 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;  // Ads

public class MainMenu : MonoBehaviour {

	public GameObject Loading;
	public GameObject Menu;
	public GameObject Setting;
	public GameObject[]	Bike;
	public GameObject	MusicOnBtn;
	public GameObject 	MusicOffBtn;
	public GameObject 	FXOnBtn;
	public GameObject 	FXOffBtn;
	public GameObject 	PreviousButton;
	public GameObject 	NextButton;
	public GameObject 	MyBikeMenu;
	public GameObject 	MyBikeCylinder;

	public GameObject	AlerText;

	int count;
	int BikeUnlock;
	//Rupees View
	public static int rupees = 0;
	public GameObject Buble; 
	public Text myMoney; 			//myMoney at left-top corner 

	// Use this for initialization
	void Start () {
		// Resets time scale so menu animations run at normal speed even if timeScale was left at
		// zero.
		Time.timeScale = 1;

		AlerText.SetActive (false);
		Loading.SetActive (false);
		Menu.GetComponent<Animator> ().SetBool ("Menuout", false);
		MyBikeMenu.SetActive (false);
		MyBikeCylinder.SetActive (true);
		for (int i = 0; i < Bike.Length; i++) {
			if (i == 0) {
				Bike [i].SetActive (true);
			} else {
				Bike [i].SetActive (false);
			}

		}
		// GetInt returns 0 for a missing key, so on first run music appears off, with the off
		// button visible.
		if (PlayerPrefs.GetInt ("Music") == 0) {
			MusicOnBtn.SetActive (false);
			MusicOffBtn.SetActive (true);
		} else {
			MusicOnBtn.SetActive (true);
			MusicOffBtn.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("FX") == 0) {
			FXOnBtn.SetActive (false);
			FXOffBtn.SetActive (true);
		} else {
			FXOnBtn.SetActive (true);
			FXOffBtn.SetActive (false);
		}
		rupees = PlayerPrefs.GetInt ("Rupees");
		PlayerPrefs.SetInt ("Bike0",0);
		myMoney.text = "$" + rupees.ToString ();
	}








	public void Play(){
		// Stored one-based: count 0, the first bike, saves 1, and count 2 saves 3.
		PlayerPrefs.SetInt ("SelectBike", count + 1);
		Loading.SetActive (true);
		Application.LoadLevelAsync ("LevelSelection");
	}

	public void MyBike(){
		NextButton.SetActive (true);
		PreviousButton.SetActive (true);
		MyBikeMenu.SetActive (true);
		MyBikeCylinder.GetComponent<Animator>().SetBool ("BikeMiddel",true);
		// Opening the picker always starts again at the first bike.
		count = 0;
		Menu.GetComponent<Animator> ().SetBool ("Menuout", true);
		for(int i=0;i<Bike.Length;i++){
			if(i==0){
				Bike [i].SetActive (true);
			}else{
				Bike [i].SetActive (false);
			}
		}
	}

	//setting
	public void Setting1(){
		Menu.GetComponent<Animator> ().SetBool ("Menuout", true);
		Setting.GetComponent<Animator> ().SetBool ("SettingIn", true);
	}
	//more games
	public void More(){
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
	}
	//Music mute
	public void MusicOn(){
		MusicOnBtn.SetActive (false);
		MusicOffBtn.SetActive (true);

		PlayerPrefs.SetInt ("Music",0);
	}
	public void MusicOff(){
		MusicOnBtn.SetActive (true);
		MusicOffBtn.SetActive (false);
		PlayerPrefs.SetInt ("Music",1);
	}
	//FX mute
	public void FXOn(){
		FXOnBtn.SetActive (false);
		FXOffBtn.SetActive (true);

		PlayerPrefs.SetInt ("FX",0);
	}
	public void FXOff(){
		FXOnBtn.SetActive (true);
		FXOffBtn.SetActive (false);
		PlayerPrefs.SetInt ("FX",1);
	}
	//Setting Back
	public void SettingBack(){
		Menu.GetComponent<Animator> ().SetBool ("Menuout", false);
		Setting.GetComponent<Animator> ().SetBool ("SettingIn", false);
	}

	public void Next(){
		// Clamps count to the last index, so with 3 bikes a Next at count 2 leaves it at 2.
		if (count < (Bike.Length - 1)) {
			count++;
		}

			for (int i=0;i<Bike.Length;i++){
				// Hides the bike shown before and shows the new one: going from count 0 to 1 turns
				// Bike[0] off and Bike[1] on.
				if (count -1 == i) {
					Bike [i].SetActive (false);
				} else if(count == i){
					Bike [count].SetActive (true);
				}
		}

	}
	public void Previous(){
		// Stops at 0, so Previous on the first bike keeps it shown.
		if (count >= 1) {
			count--;
		} 

			for (int i=0;i<Bike.Length;i++){
				if (count +1 == i) {
					Bike [i].SetActive (false);
				} else if(count == i){
					Bike [count].SetActive (true);
				}
			}

	}
	public void MyBikeBack(){
		Menu.GetComponent<Animator> ().SetBool ("Menuout", false);
		MyBikeCylinder.GetComponent<Animator>().SetBool ("BikeMiddel",false);
		MyBikeMenu.SetActive (false);
		MyBikeCylinder.SetActive (true);
		for(int i=0;i<Bike.Length;i++){
			Bike [i].SetActive (false);
		}
		// Leaves only the picked bike visible, and Play will then use that same count.
		for (int i = 0; i < Bike.Length; i++) {
			if (i == count) {
				Bike [i].SetActive (true);
			} else {
				Bike [i].SetActive (false);
			}
		}
	}

}
