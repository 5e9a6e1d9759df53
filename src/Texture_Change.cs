/*
 * Replaces one material slot on this Renderer with an entry from NEW_Matirial, chosen by the saved
 * SELECTED_TRAIN.
 */
using UnityEngine;

public class Texture_Change : MonoBehaviour {

	public Material[] mats;
	public Material[] NEW_Matirial;
	public bool Extra_Engine;
	public int Matirial_POS = 1;
	// Use this for initialization
	void Start () {

	

		int index = PlayerPrefs.GetInt ("SELECTED_TRAIN");
		// An unset or zero selection is treated as 1, and the index below subtracts 1, so
		// selections 0 and 1 both use element 0.
		if(index == 0){
			index = 1;
		}

		if(Extra_Engine == true){
			// The integer upper bound is exclusive, so extra engines get 1 to 3, or elements 0 to
			// 2.
			index = Random.Range(1,4);
		}

		// The materials property returns a copy of the array, so the edited array must be assigned
		// back for the change to show.
		mats = GetComponent<Renderer>().materials;
		mats[Matirial_POS] = NEW_Matirial[index-1];
		GetComponent<Renderer>().materials = mats;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
