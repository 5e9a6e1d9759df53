/*
 * Acts as the shared UI and control hub for menu and gameplay scenes. Start registers the static
 * instance, clears the turn flags, keeps the screen awake and syncs the sound buttons. It then
 * opens a panel chosen by PlayerPrefs flags that the previous scene set just before loading.
 * buttonClicked routes UI buttons by name into GameManager statics that gameplay reads, such as
 * pause, turn permissions and level number. Finishing a level runs levelCompleted, then
 * scoreCalculation, which together store stars, XP and unlock progress in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class GeneralFunctions : MonoBehaviour {

	/// <summary>
	/// Assigned in Start, so it is null for any script that reads it earlier in the scene's first
	/// frame.
	/// </summary>
	public static GeneralFunctions instance;
  
	/// <summary>
	/// Roles by index: 0 is the default panel hidden on reopen, 1 upgrade, 2 the Level_Manager
	/// panel that gameOver also shows, 3 level complete, 4 pause, 5 exit confirmation. The
	/// inspector order must match these roles.
	/// </summary>
	public GameObject[] popupBG;
	/// <summary>
	/// lockLevel, unlockLevel and starLevel are parallel arrays in which index i belongs to level
	/// i.
	/// </summary>
	public GameObject[] lockLevel;
	public GameObject[] unlockLevel;
	public GameObject[] starLevel;
	/// <summary>
	/// cameraBtn cycles through these. Index 2 is forced on while inside a tunnel.
	/// </summary>
	public Camera[] variousTrainCamera;
	public Text[] detailsTxt;

	[Header("Sound&Music OnOff")]
	public Sprite[] changeSoundButtons;
	[Header("Sound&Music OnOff")]
	public Sprite[] levelCompleteStar;
	[Header("Sound&Music OnOff")]
	public Sprite[] loadingSprite;
    [Header("Sound&Music OnOff")]
    public Sprite[] lightOnOff;
	public AudioSource hornSound;
	public AudioSource travelSound;
	public AudioSource breakSound;
	public AudioSource trainBlastSound;
	public AudioClip buttonClip;
	public GameObject soundButton;
	public GameObject musicButton;
    public GameObject fogLight;
    public Image levelStarImg;
	public Image loadingImg;
    public Image lightImg;
	[HideInInspector]
	public bool isFirstRight;
	[HideInInspector]
	public bool isSecondRight;
	[HideInInspector]
	public bool isFirstLeft;
	[HideInInspector]
	public bool isSecondLeft;
    [HideInInspector]
    public bool isThirdLeft;
    [HideInInspector]
	public bool isThirdRight;
    [HideInInspector]
    public bool isFourthRight;
	
	/// <summary>
	/// Index of the player-chosen camera. It is kept so Camera_Tunnel_Exit can return to it.
	/// </summary>
	int cameraCounter;
	int loadIndex;

    /// <summary>
    /// Stops the exit popup from reopening every frame while a key is held. gameExit clears it
    /// again.
    /// </summary>
    bool isBackBtnPressed;
    bool isLightOn;
	
	void Start () {

		instance = this;
        isBackBtnPressed = false;
        isLightOn = true;
        if (lightImg != null)
        {
            lightImg.sprite = lightOnOff[0];
        }
		isFirstRight = false;
		isSecondRight = false;
		isFirstLeft = false;
		isSecondLeft = false;
        isThirdLeft = false;
        isThirdRight=false;
        isFourthRight = false;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		onOffMusicSound();

        // These flags are written by nextBtn and upgradeBtn just before HomeScene loads. Each is
        // reset to 0 on first read, so a normal visit shows the default panel.
        if(PlayerPrefs.GetInt("NEXT_LVL_CLICK") == 1)
        {
            PlayerPrefs.SetInt("NEXT_LVL_CLICK", 0);
            popupBG[0].SetActive(false);
            popupBG[2].SetActive(true);
            popupBG[2].GetComponent<Level_Manager>().Unlock_Animation();
        }
        else if (PlayerPrefs.GetInt("Upgrade_SCR_CLICK") == 1)
        {
           PlayerPrefs.SetInt("Upgrade_SCR_CLICK", 0);
           popupBG[0].SetActive(false);
           popupBG[1].SetActive(true);
        }
        // Fills the route details for the current levelNo, even when neither flag was set.
        nextLeveldetails();
    }
    public void Hide_BannerADS()
    {
        StartCoroutine(Hide_Banner_Delay());
    }

    IEnumerator Hide_Banner_Delay()
    {
        yield return new WaitForSeconds(0.1f);
    }

    void Update()
    {
        // GetKey stays true on every held frame. In gameplay scenes Escape therefore re-applies
        // the same pause each frame. In HomeScene and TrainScene, Escape, Home or Menu opens the
        // exit dialog once, guarded by isBackBtnPressed.
        if (!Application.loadedLevelName.Equals("LoadingScene") && !Application.loadedLevelName.Equals("HomeScene") && !Application.loadedLevelName.Equals("TrainScene") && isBackBtnPressed == false && Input.GetKey(KeyCode.Escape))
        {
            buttonClicked("pauseBtn");
        }
        else if (!Application.loadedLevelName.Equals("LoadingScene") && isBackBtnPressed == false)
        {
            if (Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Menu))
            {
                isBackBtnPressed = true;
                popupBG[5].SetActive(true);
            }
        }
    }


    /// <summary>
    /// true quits the application and false closes the confirmation. Both paths re-arm the back
    /// key.
    /// </summary>
    public void gameExit(bool isQuit)
    {
        if (isQuit == true)
        {
          Application.Quit();
        }
        else if (isQuit == false)
        {
            popupBG[5].SetActive(false);
        }
       isBackBtnPressed = false;
    }

	/// <summary>
	/// Locks every level and hides every star row, then unlocks the first getLevelUnlocked()
	/// levels, capped at nine. For example, a value of 3 unlocks indices 0, 1 and 2.
	/// </summary>
	void setLockUnlockButtons () {

		foreach(GameObject obj in lockLevel){
			obj.SetActive(true);
		}

		foreach(GameObject stars in starLevel){
			stars.SetActive(false);
		}

        for (int i = 0; i < GameManager.getLevelUnlocked() && i<9; i++){
          
			lockLevel[i].SetActive(false);
			unlockLevel[i].SetActive(true);
			starLevel[i].SetActive(true);
		}
		detailsOfLevels ();
	}
    /// <summary>
    /// Dispatches on the button's name string. The names must match exactly, and an unknown name
    /// does nothing.
    /// </summary>
    public void buttonClicked (string name) {
		switch(name){
            case "homeBtn":
                {
                    // timeScale persists across scene loads, so leaving a paused game must restore
                    // it.
                    Time.timeScale = 1;
                    Application.LoadLevel("HomeScene");
                    break;
                }
            case "hornBtn":
                {
                    if (GameManager.isSoundOnOff() && hornSound != null)
                    {
                        hornSound.Play();
                    }
                    break;
                }

            case "playBtn":
                {
                    loadingSceneLoaded();
                    break;
                }
            case "retryBtn":
                {
                    loadingSceneLoaded();
                    break;
                }
            case "pauseBtn":
                {
                    // A timeScale of 0 freezes time-scaled movement. isGameOver doubles as the
                    // pause flag for other code.
                    Time.timeScale = 0;
                    GameManager.isGameOver = true;
                    popupBG[4].SetActive(true);
                    break;
                }
            case "resumeBtn":
                {
                    Time.timeScale = 1;
                    GameManager.isGameOver = false;
                    popupBG[4].SetActive(false);
                    break;
                }
            case "lightBtn":
                {
                    if (isLightOn == true)
                    {
                        lightImg.sprite = lightOnOff[1];
                        fogLight.SetActive(true);
                        isLightOn = false;
                    }
                    else if (isLightOn == false)
                    {
                        lightImg.sprite = lightOnOff[0];
                        fogLight.SetActive(false);
                        isLightOn = true;
                    }
                   
                
                    break;
                }

            case "RBtn":{

                // Only one branch runs per press, so a single press grants at most one turn. Each
                // later turn needs the previous GameManager turn already taken. For example, a
                // pending isSecondRight does nothing while isFirstRightTurn is false.
                if (isFirstRight == true)
                {
                    GameManager.isFirstRightTurn = true;
                    isFirstRight = false;
                }
                else if (isSecondRight == true && GameManager.isFirstRightTurn == true)
                {
                    GameManager.isSecondRightTurn = true;
                    isSecondRight = false;
                }
                else if (isThirdRight == true && GameManager.isSecondRightTurn == true)
                {
                    GameManager.isThridRightTurn = true;
                    isThirdRight = false;
                }
                else if (isFourthRight == true && GameManager.isThridRightTurn == true)
                {
                    GameManager.isFourthRightTurn = true;
                    isFourthRight = false;
                }

                break;
            }
            case "LBtn":
                {
				
                    if (isFirstLeft == true)
                    {
                        GameManager.isFirstLeftTurn = true;
                        isFirstLeft = false;
                    }
                    else if (GameManager.isFirstLeftTurn == true && isSecondLeft == true)
                    {
                        GameManager.isSecondLeftTurn = true;
                        isSecondLeft = false;
                    }
                    else if (isThirdLeft == true && GameManager.isSecondLeftTurn == true)
                    {
                        GameManager.isThirdLeftTurn = true;
                        isThirdLeft = false;
                    }
				
                    break;
			
                }
            case "cameraBtn":
                {
                    // Disables all cameras, then enables the next one with wrap-around. With three
                    // cameras the counter goes 2, then 0.
                    foreach (Camera tesCam in variousTrainCamera)
                    {
                        tesCam.enabled = false;
                    }

                    cameraCounter++;
                    if (cameraCounter >= variousTrainCamera.Length)
                    {
                        cameraCounter = 0;
                    }
                    variousTrainCamera[cameraCounter].enabled = true;

                    break;
                }
            case "BreakClicked":
                {
				if (GameManager.isSoundOnOff() && breakSound != null) {
									
					breakSound.Play();
					}
				// Started and stopped by name, so releasing the brake stops the repeating loop
				// that this call begins.
				StartCoroutine ("waitForEmargencyBreak");
				break;
			}

            case "BreakRelease":
                {
				StopCoroutine ("waitForEmargencyBreak");
				break;
			}

            case "exitBtn":
                {
                    isBackBtnPressed = true;
                    popupBG[5].SetActive(true);
                    break;
                }

		case "nextBtn":{
				GameManager.isGameOver = false;
				// levelNo is advanced before the home scene loads, so the panel opened there shows
				// the next level. The scene switch finishes after this frame, so the PlayerPrefs
				// write below still lands before the new scene's Start reads it.
				GameManager.levelNo++;
                GameManager.isTrainStop = false;
				Application.LoadLevel("HomeScene");
                PlayerPrefs.SetInt("NEXT_LVL_CLICK",1);
				  break;
			}
			
		case "upgradeBtn":{
				Application.LoadLevel("HomeScene");
                PlayerPrefs.SetInt("Upgrade_SCR_CLICK", 1);
                break;
			}
            case "rateUsBtn":
                {
                    Application.OpenURL(GameManager.gameURL);
                    break;
                }
		      case "shareBtn":{
				break;
			
			}
	}

	}
	/// <summary>
	/// Applies braking at once, then every second until speed is 10 or lower. Above 20, it
	/// subtracts the selected train's stored brake value and moves the slider by 0.5 for brakes
	/// under 10, otherwise by 1. From 11 to 20 it subtracts a fixed 10. Example with a brake of 8:
	/// speed goes 35, 27, 19, 9 and then stops, and the slider drops 0.5, 0.5, then 1.
	/// </summary>
	IEnumerator waitForEmargencyBreak () {
		
        int INDEX = PlayerPrefs.GetInt("SELECTED_TRAIN");

        string TRAIN_BRAKE = "TRAIN_" + INDEX + "_BRAKE";

        if (GameManager.speed > 20)
        {
            GameManager.speed -= PlayerPrefs.GetInt(TRAIN_BRAKE);
           
            if(PlayerPrefs.GetInt(TRAIN_BRAKE) < 10)
            {
                GamePlayManager.instance.speedUpSlider.value -= 0.5f;
            }
            else
            {
                GamePlayManager.instance.speedUpSlider.value--;
            }

            yield return new WaitForSeconds(1);
            StartCoroutine("waitForEmargencyBreak");
        }
        else if (GameManager.speed > 10)
        {
            GameManager.speed -= 10;
            GamePlayManager.instance.speedUpSlider.value--;
            yield return new WaitForSeconds(1);
            StartCoroutine("waitForEmargencyBreak");
        }
	}

    /// <summary>
    /// Forces camera index 2 and disables the camera button, so cameraCounter cannot change inside
    /// the tunnel. The array needs at least three cameras.
    /// </summary>
    public void Camera_Tunnel_Enter()
    {
        foreach (Camera myCam in variousTrainCamera)
        {
            myCam.enabled = false;
        }

        variousTrainCamera[2].enabled = true;

        GameObject Cam_BT = GameObject.Find("CameraBtn");

        if(Cam_BT)
        {
          Cam_BT.GetComponent<Button>().interactable = false;
        }
   }


    public void Camera_Tunnel_Exit()
    {
        foreach (Camera myCam in variousTrainCamera)
        {
            myCam.enabled = false;
        }

        // Restores the camera the player had chosen before entering.
        variousTrainCamera[cameraCounter].enabled = true;

        GameObject Cam_BT = GameObject.Find("CameraBtn");

        if (Cam_BT)
        {
            Cam_BT.GetComponent<Button>().interactable = true;
        }
    }
	/// <summary>
	/// Switches to the loading music, unfreezes time and zeroes speed so no pause or motion carries
	/// over, then loads the "Loading" scene after a zero-length wait.
	/// </summary>
	void loadingSceneLoaded () {

		if (MusicPlayer.instance) {
			MusicPlayer.instance.loadingSceneMusic();
		}
		Time.timeScale = 1;
		GameManager.speed = 0;
		StartCoroutine("waitForLavelLoading");
	}
	/// <summary>
	/// Advances the loading image every 0.25 s and wraps around. With four sprites it shows 0, 1,
	/// 2, 3, 0 and so on.
	/// </summary>
	IEnumerator waitForLoadingScene () {

		yield return new WaitForSeconds (0.25f);
		
		loadingImg.sprite = loadingSprite[loadIndex];
		loadIndex ++;
		if (loadIndex >= loadingSprite.Length) {
			loadIndex = 0;
		}
		StartCoroutine("waitForLoadingScene");

	}
	IEnumerator waitForLavelLoading () {
		yield return new WaitForSeconds (0f);
		Application.LoadLevel("Loading");
	}
	
	/// <summary>
	/// Requires an Engine_UPGRADE component on the same object to refresh the XP requirement for
	/// the chosen level.
	/// </summary>
	public void levelSelect (int no) {

		GameManager.levelNo = no;
		nextLeveldetails ();
        GetComponent<Engine_UPGRADE>().BT_LVL_Require_XP();
	}

	/// <summary>
	/// Maps levelNo 0 to 9 onto "JOURNEY-1" to "JOURNEY-10". Any other value leaves the title
	/// unchanged.
	/// </summary>
	void  detailsOfLevels () {
		if (GameManager.levelNo == 0) {
			detailsTxt [0].text = "JOURNEY-1";			
		} else if (GameManager.levelNo == 1) {
			detailsTxt [0].text = "JOURNEY-2";		
		} else if (GameManager.levelNo == 2) {
			detailsTxt [0].text = "JOURNEY-3";	
		} else if (GameManager.levelNo == 3) {
			detailsTxt [0].text = "JOURNEY-4";
		} else if (GameManager.levelNo == 4) {
			detailsTxt [0].text = "JOURNEY-5";	
		} else if (GameManager.levelNo == 5) {
			detailsTxt [0].text = "JOURNEY-6";
		} else if (GameManager.levelNo == 6) {
			detailsTxt [0].text = "JOURNEY-7";
		} else if (GameManager.levelNo == 7) {
			detailsTxt [0].text = "JOURNEY-8";
		} else if (GameManager.levelNo == 8) {
			detailsTxt [0].text = "JOURNEY-9";
		} else if (GameManager.levelNo == 9) {
			detailsTxt [0].text = "JOURNEY-10";
		}

		nextLeveldetails ();
	}

	/// <summary>
	/// Sets the route endpoints, the displayed duration and the station count per level. A levelNo
	/// outside 0 to 9 keeps the previous level's values.
	/// </summary>
	void nextLeveldetails () {

		if (GameManager.levelNo == 0) {
			GameManager.fromStationName = "Baroda";
			GameManager.toStationName = "Surat";
			GameManager.totalTimeDisplay = "04:30";
			GameManager.totalStartion  = 2;
		} else if (GameManager.levelNo == 1) {
			GameManager.fromStationName = "Ahmedabad";			
			GameManager.toStationName = "Baroda";
			GameManager.totalTimeDisplay = "05:50";
			GameManager.totalStartion  = 3;
		} else if (GameManager.levelNo == 2) {
			GameManager.fromStationName = "Bharuch";	
			GameManager.toStationName = "Sabarmati";	
			GameManager.totalTimeDisplay = "05:30";
			GameManager.totalStartion  = 3;
		}
		else if (GameManager.levelNo == 3) {
			GameManager.fromStationName = "Baroda";
			GameManager.toStationName = "Bilimora";
			GameManager.totalTimeDisplay = "04:45";
			GameManager.totalStartion  = 3;
		}
		else if (GameManager.levelNo == 4) {
			GameManager.fromStationName = "Surat";
			GameManager.toStationName = "Boisar";
			GameManager.totalTimeDisplay = "04:34";
			GameManager.totalStartion  = 3;
		}
		else if (GameManager.levelNo == 5) {
			GameManager.fromStationName = "Vapi";
			GameManager.toStationName = "Mumbai";
			GameManager.totalTimeDisplay = "05:18";
			GameManager.totalStartion  = 3;
		}
		else if (GameManager.levelNo == 6) {
			GameManager.fromStationName = "Mumbai";
			GameManager.toStationName = "Vapi";
			GameManager.totalTimeDisplay = "05:48";
			GameManager.totalStartion  = 4;
		}
		else if (GameManager.levelNo == 7) {
			GameManager.fromStationName = "Sabarmati";
			GameManager.toStationName = "Surat";
			GameManager.totalTimeDisplay = "05:27";
			GameManager.totalStartion  = 3;
		}
		else if (GameManager.levelNo == 8) {
			GameManager.fromStationName = "Virar";
			GameManager.toStationName = "Surat";
			GameManager.totalTimeDisplay = "06:16";
			GameManager.totalStartion  = 4;
		}
		else if (GameManager.levelNo == 9) {
			GameManager.fromStationName = "Thane";
			GameManager.toStationName = "Surat";
			GameManager.totalTimeDisplay = "07:00";
			GameManager.totalStartion  = 5;
		}

	}
	/// <summary>
	/// Clears only the first right and first left turn flags before showing panel 2.
	/// </summary>
	public void gameOver () {
		GameManager.isFirstRightTurn = false;
		GameManager.isFirstLeftTurn = false;
		
		GameManager.isGameOver = true;
		popupBG[2].SetActive (true);
	}

	/// <summary>
	/// A level unlocks only when the saved total stars reach that level's requirement and the
	/// finished level is at or beyond the unlocked count, which stays below 10. For example, with
	/// an unlocked count of 2, finishing level 2 raises it to 3, while replaying level 1 changes
	/// nothing.
	/// </summary>
	public void levelCompleted () {

		string needStarKey = "LVL_" + GameManager.levelNo + "_NeedStar";
		
		if (PlayerPrefs.GetInt("ALL_LVL_STAR") >= PlayerPrefs.GetInt(needStarKey))
		{
			if (GameManager.levelNo >= GameManager.getLevelUnlocked() && GameManager.getLevelUnlocked() < 10)
			{
				GameManager.setLevelUnlocked(GameManager.getLevelUnlocked() + 1);
			}

		}


        // Must run before the sprite lookup below, because it sets starEarn.
        scoreCalculation ();

		levelStarImg.sprite = levelCompleteStar [GamePlayManager.instance.starEarn];

		GameManager.isGameOver = true;
		popupBG[3].SetActive (true);
        GameObject SOUND = GameObject.Find("SOUND");

        if(SOUND)
        {
            SOUND.GetComponent<Sound_Manager>().LVL_Complete_Sound();
        }
	}

    IEnumerator Int_ADS_Delay()
    {
        yield return new WaitForSeconds(2f);
    }

    /// <summary>
    /// Accuracy bands: 80 and above gives 3 stars and 1000 XP, 60 to 79 gives 2 stars and 500 XP,
    /// and below 60 gives 1 star and 250 XP. The XP is added to TOTAL_XP on every completion. The
    /// stored stars change only when this run beats them.
    /// </summary>
    void scoreCalculation () {

		if (GameManager.accuracy >= 80) {
			
			GamePlayManager.instance.starEarn = 3;
            GameManager.Lvl_XP = 1000;
		} else if (GameManager.accuracy >= 60) {
			
			GamePlayManager.instance.starEarn = 2;
            GameManager.Lvl_XP = 500;
		} else if (GameManager.accuracy < 60) {
			
			GamePlayManager.instance.starEarn = 1;
            GameManager.Lvl_XP = 250;
        }

        PlayerPrefs.SetInt("TOTAL_XP", (PlayerPrefs.GetInt("TOTAL_XP") +  GameManager.Lvl_XP));

		if (GameManager.getStarCalculate(GameManager.levelNo) < GamePlayManager.instance.starEarn) {
			GameManager.setStarCalculate(GameManager.levelNo,GamePlayManager.instance.starEarn);
		}
	}
    /// <summary>
    /// Plays the click at the main camera in HomeScene. In other scenes it plays at
    /// GamePlayManager's effect source, which must then exist.
    /// </summary>
    public void buttonSoundOnOff()
    {

        if (GameManager.isSoundOnOff() && buttonClip != null)
        {
            if (Application.loadedLevelName.Equals("HomeScene") == true)
            {
                AudioSource.PlayClipAtPoint(buttonClip, Camera.main.transform.position);
            }
            else
            {
                AudioSource.PlayClipAtPoint(buttonClip, GamePlayManager.instance.otherSoundEffect.transform.position);
            }
        }
    }
    /// <summary>
    /// Syncs the button sprites with the stored settings. In scenes without these buttons it
    /// returns early, which also skips the MusicPlayer sync.
    /// </summary>
    void onOffMusicSound () {

		if (soundButton == null || musicButton == null) {
			return;
		}

		if (GameManager.isSoundOnOff ()) {
			soundButton.GetComponent<Image>().sprite = changeSoundButtons[0];
		} else if (!GameManager.isSoundOnOff()) {
			soundButton.GetComponent<Image>().sprite = changeSoundButtons[1];
		}

		if (GameManager.isMusicOnOff())  {
			musicButton.GetComponent<Image>().sprite = changeSoundButtons[2];
		} else if (!GameManager.isMusicOnOff()) {
			musicButton.GetComponent<Image>().sprite = changeSoundButtons[3];
		}

		if (MusicPlayer.instance) {
			MusicPlayer.instance.musicPlayerOnOff();
		}
	}
	
	/// <summary>
	/// Toggles the setting: when it reads as on, 1 is stored and the sound-off sprite (1) is shown.
	/// The click plays after the change, so it follows the new setting.
	/// </summary>
	public void soundOnOff () {


		if (GameManager.isSoundOnOff ()) {
			GameManager.setSoundOnOff(1);
			soundButton.GetComponent<Image>().sprite = changeSoundButtons[1];
		} else if (!GameManager.isSoundOnOff()) {
			GameManager.setSoundOnOff(0);
			soundButton.GetComponent<Image>().sprite = changeSoundButtons[0];
		}
       
        buttonSoundOnOff();

    }


	/// <summary>
	/// Same toggle for music, using sprites 3 and 2, then tells MusicPlayer to pause or resume.
	/// </summary>
	public void musicOnOff (){
		
		
		if (GameManager.isMusicOnOff())  {
			GameManager.setMusicOnOff(1);
            musicButton.GetComponent<Image>().sprite = changeSoundButtons[3];
        }
        else if (!GameManager.isMusicOnOff()) {
			GameManager.setMusicOnOff(0);
            musicButton.GetComponent<Image>().sprite = changeSoundButtons[2];
          
        }

        if (MusicPlayer.instance) {
		MusicPlayer.instance.musicPlayerOnOff();
		}
	}
}
