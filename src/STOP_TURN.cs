/*
 * Trigger placed at a turn point. When an object named Train enters, this object's own name picks
 * which GeneralFunctions offer to check, from FirstRight to FourthRight or FirstLeft to ThirdLeft.
 * If that offer is already false, both turn buttons are switched off. Other colliders and other
 * names do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class STOP_TURN : MonoBehaviour {

	void OnTriggerEnter(Collider other){
		if (other.gameObject.name.Equals ("Train")) {
						if(this.gameObject.name.Equals("FirstRight")){
					// LeftRight_BTN sets these offers to false when the player takes the turn.
					if(GeneralFunctions.instance.isFirstRight == false){
						TURN_BTN_Disable();
					}
					Debug.Log("Turn_Check_Right");
				}else{
						if(this.gameObject.name.Equals("SecondRight")){
							if(GeneralFunctions.instance.isSecondRight == false){
								TURN_BTN_Disable();
							}
						
							}else{
								if(this.gameObject.name.Equals("ThirdRight")){
									if(GeneralFunctions.instance.isThirdRight == false){
										TURN_BTN_Disable();
									}
								
									}else{
										if(this.gameObject.name.Equals("FourthRight")){
											if(GeneralFunctions.instance.isFourthRight == false){
												TURN_BTN_Disable();
											}
										
											}
								else{

									if(this.gameObject.name.Equals("FirstLeft")){
										if(GeneralFunctions.instance.isFirstLeft == false){
											TURN_BTN_Disable();
										}
										Debug.Log("Turn_Check_Left");
									}else{
										if(this.gameObject.name.Equals("SecondLeft")){
											if(GeneralFunctions.instance.isSecondLeft == false){
												TURN_BTN_Disable();
											}
										 
										}else{
												if(this.gameObject.name.Equals("ThirdLeft")){
													if(GeneralFunctions.instance.isThirdLeft == false){
														TURN_BTN_Disable();
													}
												
												}
										}

									}
								}

								}


							}
	}
	
		}
	
	}

	/// <summary>
	/// Looks up LBtn and RBtn by name on each call and skips any that are missing. It turns off
	/// interactable, and turns off raycastTarget so the images stop receiving pointer events.
	/// Nothing here turns them back on.
	/// </summary>
	void TURN_BTN_Disable(){
		GameObject LFT_BTN = GameObject.Find("LBtn");
		if(LFT_BTN){
			LFT_BTN.GetComponent<Button>().interactable = false;
			LFT_BTN.GetComponent<Image>().raycastTarget = false;
		}
		
		GameObject RGT_BTN = GameObject.Find("RBtn");
		if(RGT_BTN){
			RGT_BTN.GetComponent<Button>().interactable = false;
			RGT_BTN.GetComponent<Image>().raycastTarget = false;
		}

	}
	void OnTriggerStay(Collider other){
	
	}
	
	void OnTriggerExit(Collider other){
	
	}
}
