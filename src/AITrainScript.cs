using UnityEngine;

/// <summary>
/// An AI train: it runs forward along its own axis while started and the game is not over.
/// </summary>
public class AITrainScript : MonoBehaviour {

	public float speed = 20f;
	// The green light of the signal that holds the player's train.
	public GameObject signalLight;

	[HideInInspector]
	public bool isAITrainStart;

	void Update () {
		if (isAITrainStart == true && GameManager.isGameOver == false) {
			transform.Translate(Vector3.forward * Time.deltaTime * speed);
		}
	}

	public void signalOnForUserTrain () {
		signalLight.SetActive(true);
	}
}
