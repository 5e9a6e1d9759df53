/*
 * Shows the straight-line distance from Train to Station[NextStation] and the current level XP,
 * both refreshed every frame. NextStation and TotalStation are static, so Start resets the station
 * index to 0 and records the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class Station_Distance_Count : MonoBehaviour {

	public Transform[] Station;
	public Transform Train;
	public Text Distance_TXT;
	public Text LVL_XP_TXT;
	public static int NextStation=0;
	public static int TotalStation;
	float distance;

	// Use this for initialization
	void Start () {
		NextStation = 0;
		TotalStation = Station.Length;
	}
	
	// Update is called once per frame
	void Update () {
		if (Distance_TXT != null) {
			// NextStation must stay below Station.Length. Format "0" rounds, so 12.6 shows as "13
			// MTR".
			distance = Vector3.Distance(Station[NextStation].position,Train.position);
			Distance_TXT.text = ""+distance.ToString("0")+" MTR";
		}
		if(LVL_XP_TXT != null){
			LVL_XP_TXT.text = ""+GameManager.Lvl_XP;
		}
		



	}
}
