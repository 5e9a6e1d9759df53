/*
 * Pulses the scale, growing toward 1.3 until x reaches 1.2, then shrinking toward 1 until x is at
 * or below 1.05. The thresholds sit short of the targets because the lerp only approaches them.
 */
using UnityEngine;

public class Scalling : MonoBehaviour {

	bool Scaling;
	public float Speed = 0.025f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Scaling == true) {
			// Speed is the fraction of the gap covered per frame, so 0.025 moves 2.5% each frame.
			transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(1.3f,1.3f,1.3f) , Speed);
			if(transform.localScale.x >= 1.2f)
				Scaling = false;
		} else {
			transform.localScale = Vector3.Lerp(transform.localScale,new Vector3(1f,1f,1f) , Speed);
			if(transform.localScale.x <= 1.05f)
			Scaling = true;
		}
	}
}
