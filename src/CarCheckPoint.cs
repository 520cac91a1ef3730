using UnityEngine;

public class CarCheckPoint : MonoBehaviour {

	public static int currentLap;
	public static int totalLap = 1;
	public GameObject checkPoint;

	// Statics outlive a scene, so each race starts from lap 0.
	void Start () {
		currentLap = 0;
	}
}
