using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows GameManager's message, the fail reason on the game over dialog, or the route of the
/// selected level in a Text.
/// </summary>
public class Message_Display : MonoBehaviour {

	public Text Msg_TXT;
	public bool Fail_Reason;
	public bool Route;

	void Update () {
		if (Route == true) {
			Msg_TXT.text = GameManager.fromStationName + " - " + GameManager.toStationName + ", " + GameManager.totalTimeDisplay + ", " + GameManager.totalStartion + " stations";
		} else if (Fail_Reason == true) {
			Msg_TXT.text = GameManager.failReason;
		} else {
			Msg_TXT.text = GameManager.msgDisplay;
		}
	}
}
