using UnityEngine;

public class Signal_Missing : MonoBehaviour {

	public GameObject Green_Light;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Matches the train by object name. Passing while the green light is off ends the level as
	/// "Signal Missed".
	/// </summary>
	void OnTriggerEnter(Collider other){

		if(other.gameObject.name.Equals("Train")){
			if(Green_Light.activeSelf == false){
				GameManager.isGameOver = true;
				GameManager.failReason = "Signal Missed";
				GeneralFunctions.instance.gameOver();
				Debug.Log("Level Fail.......");
			}else{
				Debug.Log("Level Not Fail");
			}
		}
	}
}
