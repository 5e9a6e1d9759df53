/*
 * Spins the object every frame about a single axis, checked in the order Z, then Y, then X. The
 * spin is Speed degrees per frame, positive when Left is set and negative when right is set. With
 * Random_Rotation, Circle_LeftRight swaps the direction after random delays.
 */
using UnityEngine;
using System.Collections;

public class Rotate_OBJ : MonoBehaviour {

	public float Speed = 2f;
	public bool Left = true;
	public bool right;
	public bool Rot_Z = true;
	public bool Rot_Y;
	public bool Rot_X;
	public bool Random_Rotation;
	int DelayTime = 2;
	// Use this for initialization
	void Start () {
		// Random.Range with ints excludes the upper bound, so delays are 2 to 5 seconds.
		DelayTime = Random.Range (2, 6);
		if (Random_Rotation == true) {
						StartCoroutine (Circle_LeftRight ());
				}
		
	}
	
	// Update is called once per frame
	void Update () {

		// Rotate is applied per frame, not scaled by time, so the spin speed follows frame rate.
		if (Rot_Z == true) {
						if (Left == true) {
								transform.Rotate (0f, 0f, Speed);

						} else if (right == true) {
								transform.Rotate (0f, 0f, -Speed);
						}
				}else{
					if(Rot_Y == true){
						if (Left == true) {
							transform.Rotate (0f, Speed, 0f);
							
						} else if (right == true) {
							transform.Rotate (0f, -Speed, 0f);
						}
					}else{
						if(Rot_X == true){
						if (Left == true) {
							transform.Rotate (Speed, 0f, 0f);
							
						} else if (right == true) {
							transform.Rotate (-Speed, 0f, 0f);
						}
					}
				}
				}
	}

	IEnumerator Circle_LeftRight()
	{
		yield return new WaitForSeconds (DelayTime);
		DelayTime = Random.Range (2, 6);
		// Each swap leaves exactly one of Left and right true, even if both started false.
		if (Left == true) {
			Left = false;
			right = true;
				} else {
			Left = true;
			right = false;
				}
		StartCoroutine(Circle_LeftRight());
		}
}
