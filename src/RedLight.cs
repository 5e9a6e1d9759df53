using UnityEngine;
using System.Collections;

public class RedLight : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("waitForsignalBlink");
	}

	/// <summary>
	/// Blinks the "Halo" component, found by name: 0.5 s off, then 0.5 s on. The object must have a
	/// Halo.
	/// </summary>
	IEnumerator waitForsignalBlink(){
		yield return new WaitForSeconds (0.5f);
		Behaviour halo = (Behaviour)GetComponent ("Halo");
		halo.enabled = true;
		yield return new WaitForSeconds (0.5f);
		halo.enabled= false;
		StartCoroutine ("waitForsignalBlink");

	}

	// Update is called once per frame
	void Update () {
	
	}
}
