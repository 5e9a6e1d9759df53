/*
 * Provides sound and XP-prompt handling that persists across scenes. Awake keeps the first
 * instance alive through scene loads and destroys any later copy. Each play method sounds only
 * when SoundOnOff is 0, while Rain_Sound_Stop stops unconditionally. The XP methods open the
 * prompt canvases and spend 100 TOTAL_XP to load the Loading scene.
 */
using UnityEngine;
using System.Collections;

public class Sound_Manager : MonoBehaviour {

	public AudioSource BT_Sound;
	public AudioSource BT_Sound_2;
	public AudioSource BT_Buy_Sound;
	public AudioSource Unlock_LVL_Sound;
	public AudioSource Loading_Sound;
	public AudioSource Reward_Sound;
	public AudioSource Not_Enough_XP_Sound;
	public AudioSource LVL_Complete;
	public AudioSource Rain_Sound;

	public static Sound_Manager instance = null;

	public GameObject LVL_Require_XP_Canvas;
	public GameObject Not_Enough_Can;

	void Awake()
	{
		// A later copy destroys its whole GameObject, so its own canvases and audio sources go
		// with it, and only the first instance's references are used.
		if(instance == null)
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else if(instance != this)
		{
			Destroy (gameObject);
		}
	}

	// Use this for initialization
	void Start () {
	
	}


	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// Stores 180 and starts a countdown that takes 1 off each second until 0, or about three
	/// minutes.
	/// </summary>
	public void FreeCoin_Disable() {
		StartCoroutine(Coin_WaitDelay());
		PlayerPrefs.SetInt("FREECOIN_ENABLE_TIME",180);

	}
	IEnumerator Coin_WaitDelay()
	{
		yield return new WaitForSeconds(1f);
		
		// Once the value is 0 or less, no further step is started and the countdown ends.
		if(PlayerPrefs.GetInt ("FREECOIN_ENABLE_TIME") <= 0){
			StopCoroutine(Coin_WaitDelay());
		}else{
			PlayerPrefs.SetInt ("FREECOIN_ENABLE_TIME",PlayerPrefs.GetInt ("FREECOIN_ENABLE_TIME") - 1);
			StartCoroutine(Coin_WaitDelay());
		}
	}

	public void BT_CLICK_Sound () {
		// SoundOnOff 0 means on, so an unset key leaves sound enabled.
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
						BT_Sound.Play ();
				}
	}

	public void Alert_Open_Sound () {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			BT_Sound_2.Play ();
		}
	}
	public void BT_BUY_CLICK_Sound () {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
						BT_Buy_Sound.Play ();
				}
	}

	public void BT_Unlock_LVL_Sound () {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			Unlock_LVL_Sound.Play ();
		}
	}

	public void Loading_SC_Sound () {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			Loading_Sound.Play ();
		}
	}

	public void Rain_Sound_Start () {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			Rain_Sound.Play ();
		}
	}
	public void Rain_Sound_Stop () {
		Rain_Sound.Stop ();
	}
	public void BT_GetReward_Sound () {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			Reward_Sound.Play ();
		}
	}
	public void BT_XP_NOT_Sound () {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			Not_Enough_XP_Sound.Play ();
		}
	}
	public void LVL_Complete_Sound () {
		if (PlayerPrefs.GetInt ("SoundOnOff") == 0) {
			LVL_Complete.Play ();
		}
	}

	public void GameOver_Sound () {
	}


	public void BT_XP_Require_For_LVL_OPEN(){
			BT_CLICK_Sound();
		// The same 100 XP threshold gates the claim canvas; players below it get the not-enough
		// canvas instead.
		if(PlayerPrefs.GetInt ("TOTAL_XP") >= 100){
			
			LVL_Require_XP_Canvas.SetActive(true);
		}else{
			
			Not_Enough_Can.SetActive(true);
		}
	}
	
	public void BT_FreeXP(){
			BT_CLICK_Sound();
		Not_Enough_Can.SetActive(false);
	}
	public void BT_XP_Require_Claim(){
			BT_CLICK_Sound();
		LVL_Require_XP_Canvas.SetActive(false);
		// The balance is rechecked before spending; for example, 130 becomes 30 and the Loading
		// scene loads for GameManager.levelNo.
		if(PlayerPrefs.GetInt ("TOTAL_XP") >= 100){
			PlayerPrefs.SetInt ("TOTAL_XP",PlayerPrefs.GetInt ("TOTAL_XP") - 100);
			Application.LoadLevel("Loading");
		}
	}
}
