/*
 * Moves an object back and forth along local X between its start and a point Distance away.
 * Delay_Move flips Move every delay_Time seconds. Update eases toward st while Move is true and
 * toward end while it is false.
 */
using UnityEngine;
using System.Collections;

public class MoveObject : MonoBehaviour {
	float st, end;
	bool Move = true;
	public float Distance = 20f;
	public float delay_Time = 0.4f;
	public float Speed = 5f;
	public bool right;
	public bool Left= true;

	// Use this for initialization
	void Start () {
		st = transform.localPosition.x;

		// Left gives end = start + Distance, and otherwise right gives start - Distance; with both
		// false, end stays 0, so the object heads to local x 0.
		if (Left == true) {
			end = transform.localPosition.x + Distance;
		} else {
			if(right == true)
				end = transform.localPosition.x - Distance;
		}



		StartCoroutine(Delay_Move());
	}

	void OnEnable(){
		StartCoroutine(Delay_Move());
	}
	// Update is called once per frame
	void Update () {

		if (Move == true) {
			// The step is Time.deltaTime * Speed of the remaining gap; at 60 fps with Speed 5,
			// that is about 8% per frame.
			transform.localPosition =	Vector3.Lerp (transform.localPosition, new Vector3 (st, transform.localPosition.y, transform.localPosition.z), Time.deltaTime * Speed);
		} else {
			transform.localPosition =	Vector3.Lerp (transform.localPosition, new Vector3 (end, transform.localPosition.y, transform.localPosition.z), Time.deltaTime * Speed);
		}
	
	}

	IEnumerator Delay_Move(){
		Move = false;
		yield return new WaitForSeconds (delay_Time);
		Move = true;
		yield return new WaitForSeconds (delay_Time);
		StartCoroutine(Delay_Move());
	}
}
