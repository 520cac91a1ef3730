using UnityEngine;

public class Notification : MonoBehaviour {
	private AndroidJavaObject ajc;
	// Use this for initialization
	void Start () {
		// Needs the Android runtime; each component sends one notification when it starts.
		if (ajc == null) {
			ajc = new AndroidJavaObject ("com.zeljkosassets.notifications.Notifier");
			ajc.CallStatic ("sendNotification","RealMotoRacing", "You are not game start", "Test Label", 30);
		}
	}
	
	// Update is called once per frame
	void Update () {

	}
}
