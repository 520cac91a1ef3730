using UnityEngine;

public class StartCountDown : MonoBehaviour {

	public static bool start;
	float countDown;

	// Use this for initialization
	void Start () {
		start = false;
		countDown = 3;
	}

	// Update is called once per frame
	void Update () {
		if (!start) {
			countDown -= Time.deltaTime;
			if (countDown <= 0) {
				start = true;
			}
		}
	}
}
