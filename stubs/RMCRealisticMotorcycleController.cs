// Plain stand-in for the third-party motorcycle controller: only the waypoint index that the host sets as the bike moves.
using UnityEngine;

public class RMCRealisticMotorcycleController : MonoBehaviour {
	public int currentWaypoint;
}
