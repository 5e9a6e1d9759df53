using UnityEngine;

/// <summary>
/// The selected train's saved top speed and brake, and the play or "open for XP" button of the
/// selected level.
/// </summary>
public class Engine_UPGRADE : MonoBehaviour {

	public GameObject Play_BTN;
	public GameObject LVL_XP_BTN;

	// A train with nothing saved gets a top speed of 140 and a brake of 8.
	void Start () {
		int INDEX = PlayerPrefs.GetInt("SELECTED_TRAIN");
		string TRAIN_SPEED = "TRAIN_" + INDEX + "_SPEED";
		string TRAIN_BRAKE = "TRAIN_" + INDEX + "_BRAKE";
		if (!PlayerPrefs.HasKey(TRAIN_SPEED)) {
			PlayerPrefs.SetInt(TRAIN_SPEED, 140);
		}
		if (!PlayerPrefs.HasKey(TRAIN_BRAKE)) {
			PlayerPrefs.SetInt(TRAIN_BRAKE, 8);
		}
	}

	/// <summary>
	/// A level above getLevelUnlocked() is locked: it offers the XP button instead of play.
	/// </summary>
	public void BT_LVL_Require_XP () {
		bool isLocked = GameManager.levelNo > GameManager.getLevelUnlocked();
		LVL_XP_BTN.SetActive(isLocked);
		Play_BTN.SetActive(!isLocked);
	}
}
