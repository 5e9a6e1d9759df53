/*
 * Turns a slider that rests at its middle into one-shot turn requests. While no pointer is down,
 * Update snaps the slider back to 5. A value of 6 or more takes the next right turn still offered
 * by GeneralFunctions, and 4 or less takes the next left one. Taking a turn sets the matching
 * GameManager turn flag and clears the offer.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftRight_BTN : MonoBehaviour {

    bool BTN_PRESS;
	public Slider LFT_RGT;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// With no press the slider is held at 5, so neither branch below fires, and a release
		// anywhere recentres it on the next frame.
		if(BTN_PRESS == false){
			LFT_RGT.value = 5;
		}
		
		// The else-chain grants at most one step per frame. For example, with isFirstRight already
		// false, isFirstRightTurn set and isSecondRight true, this frame sets isSecondRightTurn,
		// and the third check waits for a later frame.
		if(LFT_RGT.value >= 6){
		
			if(GeneralFunctions.instance.isFirstRight == true){
				GameManager.isFirstRightTurn = true;
				GeneralFunctions.instance.isFirstRight = false;
				
			}else{
				if(GeneralFunctions.instance.isSecondRight == true && GameManager.isFirstRightTurn == true){
					GameManager.isSecondRightTurn = true;
					GeneralFunctions.instance.isSecondRight = false;
				}else{
					if(GeneralFunctions.instance.isThirdRight == true && GameManager.isSecondRightTurn == true){
						GameManager.isThridRightTurn = true;
						GeneralFunctions.instance.isThirdRight = false;
						
						}else{
							if(GeneralFunctions.instance.isFourthRight == true && GameManager.isThridRightTurn == true){
								GameManager.isFourthRightTurn = true;
								GeneralFunctions.instance.isFourthRight = false;
								}
					}
				
				}
			}
		}
		

		// The left side has three steps instead of four, each needing the previous left turn flag
		// already set.
		if(LFT_RGT.value <= 4){
			
			if(GeneralFunctions.instance.isFirstLeft == true){
				GameManager.isFirstLeftTurn = true;
				GeneralFunctions.instance.isFirstLeft = false;
			}else{
				if(GameManager.isFirstLeftTurn && GeneralFunctions.instance.isSecondLeft == true){
					GameManager.isSecondLeftTurn = true;
					GeneralFunctions.instance.isSecondLeft = false;
				}else{
					if( GeneralFunctions.instance.isThirdLeft == true && GameManager.isSecondLeftTurn == true){
							GameManager.isThirdLeftTurn = true;
							GeneralFunctions.instance.isThirdLeft = false;
						}

				
				}
			}
		}
		
	}
	
    /// <summary>
    /// Point_Down and Point_UP only toggle BTN_PRESS; while it is true, Update leaves the slider
    /// wherever the user drags it.
    /// </summary>
    public void Point_Down()
    {
        BTN_PRESS = true;
    }

    public void Point_UP()
    {
        BTN_PRESS = false;
    }
}
