using UnityEngine;

public class Sky_Rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Rain starts when this scene loads. Loading_Script stops it.
		GameObject SOUND = GameObject.Find("SOUND");
		if(SOUND){
			SOUND.GetComponent<Sound_Manager>().Rain_Sound_Start();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Turns the skybox 2 degrees per second of play time.
		RenderSettings.skybox.SetFloat("_Rotation", Time.time * 2);
	}
}
