using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A track event, identified by its own object name, such as "FirstRight_Ahead" or "Station",
/// that acts once an object named "Train" enters it.
/// </summary>
public class Track_Trigger : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if (!other.gameObject.name.Equals("Train")) {
			return;
		}
		GeneralFunctions GF = GeneralFunctions.instance;
		GamePlayManager GPM = GamePlayManager.instance;
		switch (gameObject.name) {
		case "FirstRight_Ahead": GF.isFirstRight = true; Turn_Ahead(true); break;
		case "SecondRight_Ahead": GF.isSecondRight = true; Turn_Ahead(true); break;
		case "ThirdRight_Ahead": GF.isThirdRight = true; Turn_Ahead(true); break;
		case "FourthRight_Ahead": GF.isFourthRight = true; Turn_Ahead(true); break;
		case "FirstLeft_Ahead": GF.isFirstLeft = true; Turn_Ahead(false); break;
		case "SecondLeft_Ahead": GF.isSecondLeft = true; Turn_Ahead(false); break;
		case "ThirdLeft_Ahead": GF.isThirdLeft = true; Turn_Ahead(false); break;
		case "Signal_Ahead": GPM.Signal_Ahead(); break;
		case "AI_Train_Start": GPM.aiTrainTravels(1); break;
		case "AI_Train_Stop": GPM.aiTrainTravels(2); break;
		case "AI_Signal_On": GPM.aiTrainTravels(3); break;
		case "Accident": GPM.trainAccedent(); break;
		case "Tunnel_Enter": GF.Camera_Tunnel_Enter(); break;
		case "Tunnel_Exit": GF.Camera_Tunnel_Exit(); break;
		case "Left_Hand": GPM.StartCoroutine("waitForLeftHandTutorial"); break;
		case "Right_Hand": GPM.StartCoroutine("waitForRightHandTutorial"); break;
		case "Hand_Off":
			GPM.StopCoroutine("waitForLeftHandTutorial");
			GPM.StopCoroutine("waitForRightHandTutorial");
			GPM.leftHandObject.SetActive(false);
			GPM.rightHandObject.SetActive(false);
			break;
		case "Station":
			// The last station completes the level once its stop is over.
			if (Station_Distance_Count.NextStation >= Station_Distance_Count.TotalStation - 1) {
				GameManager.isGameCompleted = true;
			} else {
				Station_Distance_Count.NextStation++;
			}
			GPM.StartCoroutine("newStationStopSign");
			break;
		}
	}

	/// <summary>
	/// An open turn window frees the turn buttons that STOP_TURN locked at an earlier junction.
	/// </summary>
	void Turn_Ahead(bool isRight){
		foreach (string BTN in new string[] { "LBtn", "RBtn" }) {
			GameObject TURN_BTN = GameObject.Find(BTN);
			if (TURN_BTN) {
				TURN_BTN.GetComponent<Button>().interactable = true;
				TURN_BTN.GetComponent<Image>().raycastTarget = true;
			}
		}
		if (isRight) {
			GamePlayManager.instance.Turn_Right_Ahead();
		} else {
			GamePlayManager.instance.Turn_Left_Ahead();
		}
	}
}
