/*
 * Tracks laps and finishing order for a race between the player's bike and two AI racers, using
 * trigger checkpoints. Start picks the player's bike from a saved choice and resets the lap text.
 * OnTriggerEnter counts a lap when a racer enters the checkpoint its own tracker currently points
 * at, writes finishers' names into the score card and pays the player a reward that depends on the
 * level. The player's lap count is the static CarCheckPoint.currentLap, shared with that class,
 * while each AI keeps its own AICheckPoint.currentLap. Update watches the shared count and shows
 * the score card and an ad once the player reaches the total.
 */
using UnityEngine;
using UnityEngine.UI;

public class CheckPoint : MonoBehaviour
{
	
	public Transform[] playerBike;
	public GameObject scoreCard;
	public Text[] name;
	public Transform playerTransform;
	public Text Lap;
	public Text TotalLap1;
	public Transform[] Enemy;
	private int finishedCount;
	public int selectBike;
	
	void Start()
	{
		// SelectBike is stored 1-based: a value of 2 selects playerBike[1]. A value with no
		// matching index leaves playerTransform as it was assigned in the Inspector.
		selectBike = PlayerPrefs.GetInt ("SelectBike");
		for (int bike = 0; bike < playerBike.Length; bike++)
		{
			if (bike == selectBike-1)
			{
				playerTransform = playerBike[bike];
			}
		}
		scoreCard.SetActive(false);
		Lap.text = "0";
		TotalLap1.text ="/1"+"\n"+"Lap";	
	}
	bool showedAd = false;
	public void ShowAd()
	{
		if(UnityEngine.Advertisements.Advertisement.IsReady())
		{
			UnityEngine.Advertisements.Advertisement.Show();
			// showedAd is set only after a successful Show, so while no ad is ready Update calls
			// ShowAd again every frame.
			showedAd = true;
		}
	}
	void Update ()
	{
		if(StartCountDown.start)
		{
			if (CarCheckPoint.currentLap == CarCheckPoint.totalLap)
			{
				if(!showedAd)
				{
					ShowAd();
				}
				scoreCard.SetActive(true);
			
			
			}
	
		}
	}
	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.tag == "Player" && this.transform == playerTransform.GetComponent<CarCheckPoint> ().checkPoint.transform) 
		{
			// A lap counts only when the motorcycle's waypoint index is at most 3.
			if (playerTransform.GetComponent<RMCRealisticMotorcycleController>().currentWaypoint <=3)
			{
				CarCheckPoint.currentLap++;
			}
		
			if(CarCheckPoint.totalLap != CarCheckPoint.currentLap)
			{	
				// Shows the lap now being ridden: when currentLap goes from 1 to 2 with 3 laps in
				// total, the text reads 3. On the final lap the text is left unchanged.
				Lap.text = (CarCheckPoint.currentLap + 1).ToString ();
			}
			TotalLap1.text ="/" + CarCheckPoint.totalLap.ToString ()+"\n"+"Lap";
		
		}
		if (collider.gameObject.tag == "AI3" && this.transform == Enemy[0].GetComponent<AICheckPoint> ().checkPoint.transform) 
		{
			Enemy[0].GetComponent<AICheckPoint> ().currentLap++;
			
		}

		if (collider.gameObject.tag == "AI2" && this.transform == Enemy[1].GetComponent<AICheckPoint> ().checkPoint.transform) 
		{
			Enemy[1].GetComponent<AICheckPoint> ().currentLap++;
			
		}
		// Finishing order is taken from the order of entries into each racer's own checkpoint once
		// its lap count equals the total; finishedCount indexes the next empty slot in name.
		if(CarCheckPoint.totalLap == CarCheckPoint.currentLap)
		{
			if (collider.gameObject.tag == "Player" && this.transform == playerTransform.GetComponent<CarCheckPoint> ().checkPoint.transform)
			{
				name[finishedCount].text =collider.gameObject.name;
				finishedCount++;
				// Only the player's branch pays out, and only when the player fills slot 0 by
				// finishing first. The amount is chosen by the loaded scene index.
				if(finishedCount==1)
				{
					if (Application.loadedLevel == 2)
					{
						PlayerPrefs.SetInt("Rupees", PlayerPrefs.GetInt("Rupees")+ 10000);
					}
					else if (Application.loadedLevel == 3)
					{
						PlayerPrefs.SetInt("Rupees", PlayerPrefs.GetInt("Rupees")+ 12000);
					}
					else if (Application.loadedLevel == 4)
					{
						PlayerPrefs.SetInt("Rupees", PlayerPrefs.GetInt("Rupees")+ 20000);
					}
					else if (Application.loadedLevel == 5)
						
					{
						PlayerPrefs.SetInt("Rupees", PlayerPrefs.GetInt("Rupees")+ 15000);
					}
					else if (Application.loadedLevel == 6)
					{
						PlayerPrefs.SetInt("Rupees", PlayerPrefs.GetInt("Rupees")+ 18000);
					}
					else if (Application.loadedLevel == 7)
					{
						PlayerPrefs.SetInt("Rupees", PlayerPrefs.GetInt("Rupees")+ 25000);
					}
					else if (Application.loadedLevel == 8)
					{
						PlayerPrefs.SetInt("Rupees", PlayerPrefs.GetInt("Rupees")+ 30000);
					}
					else if (Application.loadedLevel == 9)
					{
						PlayerPrefs.SetInt("Rupees", PlayerPrefs.GetInt("Rupees")+ 35000);
					}
					else if (Application.loadedLevel == 10)
					{
						PlayerPrefs.SetInt("Rupees", PlayerPrefs.GetInt("Rupees")+ 38000);
					}
					else if (Application.loadedLevel == 11)
					{
						PlayerPrefs.SetInt("Rupees", PlayerPrefs.GetInt("Rupees")+ 40000);
					}
					// Raises LevelUnlock to the next level unless a later level is already
					// unlocked, so replaying an earlier level never lowers it.
					if (PlayerPrefs.GetInt("LevelUnlock") <= Application.loadedLevel)
					{
						PlayerPrefs.SetInt("LevelUnlock",Application.loadedLevel+1);
					}
				}
			}
		
		}
		// AI finishes are recorded the same way as the player's but earn no reward.
		if (Enemy [0].GetComponent<AICheckPoint> ().currentLap == CarCheckPoint.totalLap) 
		{
			if (collider.gameObject.tag == "AI3" && this.transform == Enemy[0].GetComponent<AICheckPoint> ().checkPoint.transform)
			{
				name[finishedCount].text =collider.gameObject.name;
				finishedCount++;
			}
		}
		if (Enemy [1].GetComponent<AICheckPoint> ().currentLap == CarCheckPoint.totalLap) 
		{
			if (collider.gameObject.tag == "AI2" && this.transform == Enemy[1].GetComponent<AICheckPoint> ().checkPoint.transform)
			{
				name[finishedCount].text =collider.gameObject.name;
				finishedCount++;
			}
		}
	}
}
