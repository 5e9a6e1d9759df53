using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour
{
	public static GamePlayManager instance;

	//used to store the cameras
	public Camera[] cameraObject;

	public Sprite[] signalSprite;

	public GameObject[] totalAITrain;
	public Slider speedUpSlider;
	public Text speedLabel;
	public Text timerLbl;
	public Text totalTimeLbl;
	public Text accuracyLbl;
	public AudioSource otherSoundEffect;

	public GameObject trainObject;
	public GameObject waitingObject;
	public GameObject messageDisplayObject;
	public GameObject blastObject;
	public GameObject cylenderObject;
	public GameObject boatObject;
	public GameObject leftHandObject;
	public GameObject rightHandObject;

	public int timer;

	[HideInInspector] public int starEarn;

	[HideInInspector] public int secTimer;

	private int maxSpeed;
	private int accuCount;
	private int cameraIndex;
	private int aiIndex;

	public static float Train_Slider_Val;

	private string secondTimer;

	private float currentSliderValue;
	private float minutes;
	private float seconds;

	public Image signalImg;
	public GameObject signalImg_BG_OBJ;

	// Use this for initialization
	void Start()
	{
		// Set first so other scripts can reach this manager through instance.
		instance = this;

		//Initializing Various Booleans
		GameManager.isFirstRightTurn = false;
		GameManager.isFirstLeftTurn = false;
		GameManager.isSecondRightTurn = false;
		GameManager.isSecondLeftTurn = false;
		GameManager.isThirdLeftTurn = false;
		GameManager.isFourthLeftTurn = false;
		GameManager.isThridRightTurn = false;
		GameManager.isFourthRightTurn = false;
		GameManager.isGameCompleted = false;

		aiIndex = 0;

		GameManager.accuracy = 100;

		GameManager.speedLimit_Min = 0;

		GameManager.Lvl_XP = 0;

		GameManager.failReason = null;

		lightHandling();

		//Converting time to minute and second format
		minutes = Mathf.Floor(timer / 60);
		seconds = timer % 60;
		timerLbl.text = string.Empty + minutes.ToString("00") + ":" + seconds.ToString("00");
	}

	//Atually not use this if condition are useless we should use linear expreesion but 
	//linear expression value not increasing so we user if condition for increasing value
	public void trainSpeedslider()
	{
		int selTrainIndex = PlayerPrefs.GetInt("SELECTED_TRAIN");
		string speedVal = "TRAIN_" + selTrainIndex + "_SPEED";

		// Each half step of the slider maps to a fixed cap, taken as the lower of that cap and the
		// saved top speed of the selected train. Example: slider 6.2 gives a cap of 165, so a
		// train saved at 140 gets 140 and one saved at 300 gets 165.
		if (speedUpSlider.value > 9.5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 250)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 250;
			}
			
		}
		else if (speedUpSlider.value > 9f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 240)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 240;
			}
		}
		else if (speedUpSlider.value > 8.5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 230)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 230;
			}
		}
		else if (speedUpSlider.value > 8f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 220)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 220;
			}
		}
		else if (speedUpSlider.value > 7.5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 210)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 210;
			}
		}
		else if (speedUpSlider.value > 7f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 195)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 195;
			}

		}
		else if (speedUpSlider.value > 6.5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 180)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 180;
			}

		}
		else if (speedUpSlider.value > 6f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 165)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 165;
			}
		}
		else if (speedUpSlider.value > 5.5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 150)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 150;
			}

		}
		else if (speedUpSlider.value > 5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 135)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 135;
			}

		}
		else if (speedUpSlider.value > 4.5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 120)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 120;
			}

		}
		else if (speedUpSlider.value > 4f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 105)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 105;
			}
			
		}
		else if (speedUpSlider.value > 3.5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 90)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 90;
			}
			
		}
		else if (speedUpSlider.value > 3f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 75)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 75;
			}

		}
		else if (speedUpSlider.value > 2.5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 60)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 60;
			}
			
		}
		else if (speedUpSlider.value > 2f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 45)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 45;
			}
			
		}
		else if (speedUpSlider.value > 1.5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 30)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 30;
			}

		}
		else if (speedUpSlider.value > 1f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 15)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 15;
			}

		}
		else if (speedUpSlider.value > 0.5f)
		{
			if (PlayerPrefs.GetInt(speedVal) < 10)
			{
				maxSpeed = PlayerPrefs.GetInt(speedVal);
			}
			else
			{
				maxSpeed = 10;
			}

		}
		else if (speedUpSlider.value < 0.5f)
		{
			maxSpeed = 0;
		}

		// Only the target is set here; the displayed speed moves toward it one step at a time.
		increaseOrDecreaseTrainSpeed();
	}

	//if passenger user select the slider value then train speed increment or decrement based on the value
	public void increaseOrDecreaseTrainSpeed()
	{
		//if the slider value changed then speed label starts moving towards the new max speed
		if (currentSliderValue > speedUpSlider.value)
		{
			CancelInvoke("waitForSpeedLabelIncrease");
			Invoke("waitForSpeedLabelIncrease", 0.15f);
		}
		else if (currentSliderValue < speedUpSlider.value)
		{
			CancelInvoke("waitForSpeedLabelIncrease");
			Invoke("waitForSpeedLabelIncrease", 0.15f);
		}

		//storing last played value
		currentSliderValue = speedUpSlider.value;
	}

	// Update is called once per frame
	void Update()
	{
		// Published as a static value so other scripts can read the slider scaled by ten.
		Train_Slider_Val = speedUpSlider.value * 10;

		//settings speed label red color if speed is over the speedlimit
		if (GameManager.speed > GameManager.speedLimit || GameManager.speed < GameManager.speedLimit_Min)
		{
			speedLabel.color = new Color(1f, 0.1411f, 0.000f);
		}
		else
		{
			speedLabel.color = new Color(0.1098f, 0.9058f, 0.0862f);
		}
		accuracyLbl.text = string.Empty + GameManager.accuracy.ToString();
	}

	//increasing the speed gradually
	void waitForSpeedLabelIncrease()
	{
		// Each call moves the speed one unit toward maxSpeed and queues itself again after 0.25 s.
		// Example: going from 0 to 60 takes about 15 s. The chain stops at the target or once the
		// game is over.
		if (GameManager.speed < maxSpeed && GameManager.isGameOver == false)
		{
			//increasing the value by one
			speedLabel.text = (++GameManager.speed).ToString();
			if (GameManager.speed > GameManager.speedLimit || GameManager.speed < GameManager.speedLimit_Min)
			{
				speedLabel.color = new Color(1f, 0.1411f, 0.000f);
			}
			else
			{
				speedLabel.color = new Color(0.1098f, 0.9058f, 0.0862f);
			}

			Invoke("waitForSpeedLabelIncrease", 0.25f);
		}
		else if (GameManager.speed > maxSpeed && GameManager.isGameOver == false)
		{
			//decreasing the value by one
			speedLabel.text = (--GameManager.speed).ToString();
			if (GameManager.speed > GameManager.speedLimit || GameManager.speed < GameManager.speedLimit_Min)
			{
				speedLabel.color = new Color(1f, 0.1411f, 0.000f);
			}
			else
			{
				speedLabel.color = new Color(0.1098f, 0.9058f, 0.0862f);
			}

			Invoke("waitForSpeedLabelIncrease", 0.25f);
		}
	}

	//starting timer
	void startTimer()
	{
		secTimer = timer;

		StartCoroutine("waitForStartTimer");
	}

	//willl run for every second
	IEnumerator waitForStartTimer()
	{
		// Each pass waits one second and then starts the next pass, so the countdown stops once
		// the game is over and nothing restarts it.
		yield return new WaitForSeconds(1);
		secTimer--;  // decreseing time by 1 sec

		//showing zero at the starting positon for continuity
		if (secTimer < 10)
		{
			secondTimer = "0" + secTimer;
		}
		else
		{
			secondTimer = string.Empty + secTimer;
		}

		//converting value into minute and second format and setting into time label
		minutes = Mathf.Floor(secTimer / 60);
		seconds = secTimer % 60;
		timerLbl.text = string.Empty + minutes.ToString("00") + ":" + seconds.ToString("00");
		totalTimeLbl.text = string.Empty + (timer - secTimer);

		//if 15 sec time is rem then setting timer label red color
		if (secTimer <= 15)
		{
			timerLbl.color = new Color(1f, 0.1411f, 0.000f);
		}
		else
		{
			timerLbl.color = new Color(0.1098f, 0.9058f, 0.0862f);
		}

		//checking time is over if time is over then doing game over
		if (secTimer <= 0)
		{
			GeneralFunctions.instance.gameOver();
			GameManager.failReason = "Time Over";
		}
		else if (!GameManager.isGameOver)
		{
			StartCoroutine("waitForStartTimer");
		}
	}

	//running checking two different condition if speednit is overspped or if speed is over speed limit then deduct the accuracy
	//The Passengers are not Comfortable when You Over or Low Speeding
	public IEnumerator waitForOverSpeed()
	{
		//three second delay
		yield return new WaitForSeconds(3);

		if (GameManager.isGameOver == false)
		{
			if (GameManager.speed > GameManager.speedLimit)
			{
				// A message already on screen is not replaced by a speed warning.
				if (messageDisplayObject.activeSelf == false)
				{
					GameManager.msgDisplay = "Over Speeding";
					messageDisplayObject.SetActive(true);
				}

				// Each failed check costs 7 points, with accuracy floored at 0. Above the limit
				// and below the minimum are checked separately, though with the minimum at 0 speed
				// can rarely be under it.
				if (GameManager.accuracy >= 7)
				{
					GameManager.accuracy -= 7;
					accuracyLbl.text = string.Empty + GameManager.accuracy.ToString();
				}
				else
				{
					GameManager.accuracy = 0;
					accuracyLbl.text = string.Empty + GameManager.accuracy.ToString();
				}
			}

			if (GameManager.speed < GameManager.speedLimit_Min)
			{
				if (messageDisplayObject.activeSelf == false)
				{
					GameManager.msgDisplay = "Lower Speeding";
					messageDisplayObject.SetActive(true);
				}

				if (GameManager.accuracy >= 7)
				{
					GameManager.accuracy -= 7;
					accuracyLbl.text = string.Empty + GameManager.accuracy.ToString();
				}
				else
				{
					GameManager.accuracy = 0;
					accuracyLbl.text = string.Empty + GameManager.accuracy.ToString();
				}
			}

			//displayin less content for every 2 sec
			yield return new WaitForSeconds(2);

			// The message is hidden only if it is still a speed warning, so a turn or signal alert
			// shown meanwhile stays up.
			if (GameManager.msgDisplay == "Over Speeding" || GameManager.msgDisplay == "Lower Speeding")
			{
				messageDisplayObject.SetActive(false);
			}

			// Started by name, so a station can stop the loop before its go signal starts it again.
			StartCoroutine("waitForOverSpeed");
		}
		
	}

	//hanldling signal lights
	void lightHandling()
	{
		//Enabling the camera which wait for passanger
		GameManager.msgDisplay = "Waiting for passanges";
		messageDisplayObject.SetActive(true);
		cameraObject[0].enabled = true;
		waitingObject.SetActive(true); //showiing the waiting passanger onscreen
		if (signalImg_BG_OBJ != null)
		{
			signalImg_BG_OBJ.SetActive(true);
		}

		signalImg.enabled = true;
		signalImg.sprite = signalSprite[0];

		StartCoroutine("waitForGreenLight");
	}

	//greenlight will turn on after 7 seconds
	IEnumerator waitForGreenLight()
	{
		//7 second delay
		yield return new WaitForSeconds(7);
		if (GameManager.isSoundOnOff())
		{
			if (GeneralFunctions.instance.hornSound)
			{
				GeneralFunctions.instance.hornSound.Play();
			}
		}

		//Lets Play
		GameManager.isGameOver = false;
		GameManager.msgDisplay = "You May Proceed";
		messageDisplayObject.SetActive(true);
		signalImg.sprite = signalSprite[2];

		startTimer();    //starting timer
		waitingObject.SetActive(false);
		cameraReDeclaraction();  // redclaring camera to false
		GeneralFunctions.instance.variousTrainCamera[0].enabled = true;

		StartCoroutine("waitForOverSpeed");     //starting checking speed lover and higher then speed limit		

		StartCoroutine("waitForSignalLightOFF");   // after 3 seconds the green light off.
	}

	//cameras redclaration
	void cameraReDeclaraction()
	{
		foreach (Camera obj in cameraObject)
		{
			obj.enabled = false;
		}
	}

	IEnumerator waitForSignalLightOFF()
	{
		//3 second delay
		yield return new WaitForSeconds(3);

		messageDisplayObject.SetActive(false);
		signalImg.enabled = false;
		if (signalImg_BG_OBJ != null)
		{
			signalImg_BG_OBJ.SetActive(false);
		}
	}

	//In every station
	//total automatically upcoming new station arrival if you reachef destinations user stops and waits for passanager
	public IEnumerator newStationStopSign()
	{
		StopCoroutine("waitForStartTimer");
		StopCoroutine("waitForOverSpeed");
		if (signalImg_BG_OBJ != null)
		{
			signalImg_BG_OBJ.SetActive(true);
		}

		signalImg.enabled = true;
		signalImg.sprite = signalSprite[0];
		GameManager.msgDisplay = "Waiting for passanges";
		messageDisplayObject.SetActive(true);
		cameraIndex++;          //cameraIndex will increase for every station
		cameraObject[cameraIndex].enabled = true;   //enabling the camera which wait for user
		waitingObject.SetActive(true); //showiing the waiting passanger onscreen

		yield return new WaitForSeconds(10);  //10 second delays

		// At the final station the level completes instead of giving the go signal again.
		if (GameManager.isGameCompleted)
		{
			GeneralFunctions.instance.levelCompleted();
		}
		else
		{
			GameManager.msgDisplay = "You May Proceed";
			messageDisplayObject.SetActive(true);
			signalImg.sprite = signalSprite[2];

			// Resumes from the remaining secTimer rather than resetting the clock.
			StartCoroutine("waitForStartTimer");
			if (GameManager.isSoundOnOff())
			{
				GeneralFunctions.instance.hornSound.Play();
			}
			waitingObject.SetActive(false);    //waiting label is disabling
			cameraReDeclaraction();    //camera redeclating for making false

			GeneralFunctions.instance.variousTrainCamera[0].enabled = true; //enabling cockpit cam

			//again three second signal light will on and wait for slow down train
			StartCoroutine("waitForOverSpeed");

			StartCoroutine("waitForSignalLightOFF");
		}
	}

	//if next train has coming signal power on will give
	public void Signal_Ahead()
	{
		// Stopping any earlier hide timer first lets a new alert stay on screen for its full 3.5
		// s.
		StopCoroutine("waitFor_Delay_Messange");
		if (signalImg_BG_OBJ != null)
		{
			signalImg_BG_OBJ.SetActive(true);
		}

		signalImg.enabled = true;
		signalImg.sprite = signalSprite[0];
		GameManager.msgDisplay = "Signal Ahead";   //displays signal ahead
		messageDisplayObject.SetActive(true);

		// 3.5 second later this visual will be off
		StartCoroutine("waitFor_Delay_Messange");
	}

	//displayign message and turning on signal (progress)
	public void Turn_Left_Ahead()
	{
		StopCoroutine("waitFor_Delay_Messange");
		GameManager.msgDisplay = "Left Turn Ahead";   //display left turn alert
		messageDisplayObject.SetActive(true);

		// 3.5 second later this visual will be off
		StartCoroutine("waitFor_Delay_Messange");
	}

	//displaying message and turning on signal (progress)
	public void Turn_Right_Ahead()
	{
		StopCoroutine("waitFor_Delay_Messange");
		GameManager.msgDisplay = "Right Turn Ahead";   //display right turn alert
		messageDisplayObject.SetActive(true);

		// 3.5 second later this visual will be off
		StartCoroutine("waitFor_Delay_Messange");
	}

	//will wait for 3.5 sec and visual will off
	IEnumerator waitFor_Delay_Messange()
	{
		yield return new WaitForSeconds(3.5f);  //3.5 sec dealy for progress
		messageDisplayObject.SetActive(false);
	}

	//Delay for signal light on for progress
	IEnumerator waitFor_Delay_Signal_On()
	{
		if (signalImg_BG_OBJ != null)
		{
			signalImg_BG_OBJ.SetActive(true);
		}

		signalImg.enabled = true;
		signalImg.sprite = signalSprite[2];
		yield return new WaitForSeconds(3);  //3 sec dealy for progress
		signalImg.enabled = false;
		if (signalImg_BG_OBJ != null)
		{
			signalImg_BG_OBJ.SetActive(false);
		}
	}

	//ai train start according to aiEvent
	//if aiEvent = 1 > AI train start
	//if aiEvent = 2 > AI train stopped
	//if aiEvent = 3 > signal on for user train
	public void aiTrainTravels(int aiEvent)
	{
		if (aiEvent == 1)
		{
			totalAITrain[aiIndex].GetComponent<AITrainScript>().isAITrainStart = true;
		}
		else if (aiEvent == 2)
		{
			totalAITrain[aiIndex].GetComponent<AITrainScript>().isAITrainStart = false;
			aiIndex++;
		}
		else if (aiEvent == 3)
		{
			totalAITrain[aiIndex].GetComponent<AITrainScript>().signalOnForUserTrain();
			StartCoroutine("waitFor_Delay_Signal_On");
		}
	}

	//Last station will start train acciednet and blast will occur
	public void trainAccedent()
	{
		// Setting game over first stops the speed stepping, the countdown and the speed checks on
		// their next pass.
		GameManager.isGameOver = true;
		GameObject go = Instantiate(blastObject);
		go.transform.position = cylenderObject.transform.position;
		if (GameManager.isSoundOnOff())
		{
			GeneralFunctions.instance.trainBlastSound.Play();
		}
		// The blast is shown for one second before the game over screen.
		StartCoroutine("waitForTrainAccedent", go);
	}

	//delay
	IEnumerator waitForTrainAccedent(GameObject obj)
	{
		yield return new WaitForSeconds(1);
		Destroy(obj);
		GeneralFunctions.instance.gameOver();   // train accident
	}

	public IEnumerator waitForLeftHandTutorial()
	{
		leftHandObject.SetActive(true);
		yield return new WaitForSeconds(0.75f);
		leftHandObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("waitForLeftHandTutorial");
	}

	public IEnumerator waitForRightHandTutorial()
	{
		rightHandObject.SetActive(true);
		yield return new WaitForSeconds(0.75f);
		rightHandObject.SetActive(false);
		yield return new WaitForSeconds(0.5f);
		StartCoroutine("waitForRightHandTutorial");
	}
}
