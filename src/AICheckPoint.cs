/*
 * Holds an AI racer's lap count and its checkpoint object.
 */
using UnityEngine;

public class AICheckPoint : MonoBehaviour {

	public int currentLap;
	public GameObject checkPoint;
}
