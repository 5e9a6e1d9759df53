/*
 * Blinks signalObject on a one-second cycle: it waits 0.5 s, turns the object on, waits 0.5 s,
 * turns it off, then restarts. The coroutine is started by name so it can be stopped by the same
 * string.
 */
using UnityEngine;
using System.Collections;

public class SignalControlScript : MonoBehaviour {

	public GameObject signalObject;
	// Use this for initialization
	void Start () {
		StartCoroutine ("waitForsignalBlink");
	}

	IEnumerator waitForsignalBlink(){
		yield return new WaitForSeconds (0.5f);
		 signalObject.SetActive(true);
		yield return new WaitForSeconds (0.5f);
		signalObject.SetActive(false);
		StartCoroutine ("waitForsignalBlink");
	}
}
