/*
 * Drives the level-select screen. Start paints star images and lock states from saved progress,
 * sums the stars into ALL_LVL_STAR and writes the fixed star thresholds shown under each level.
 * Unlock_Animation and Wait_Unlock_Animation each pick a horizontal target for Level_Panel from a
 * level index. Update then eases the panel's left offset toward that target, highlights the entry
 * for GameManager.levelNo and refreshes the total star label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Level_Manager : MonoBehaviour {

    public RectTransform Level_Panel;
	/// <summary>
	/// Target left offset for Level_Panel: 0, -700 or -1264, chosen from a level index and
	/// approached gradually in Update.
	/// </summary>
	float lft_riht;
	bool isBackPressed;
	bool isnextpress;
	public  Texture[] totalStar_Img;
	public  RawImage[] starLevel;
	public GameObject[] SelectedLvl_Obj;
	public GameObject[] Lock_Obj;
	public GameObject[] Star_Obj;
	public GameObject[] LVLOpen_Ani_Obj;
	public Button[] LVL_BTN;
	public Text Total_Star_TXT;
	public Text[] NeedStar_TXT;

	float xx = 1f;
	float yy = 80f;

	int Achive_Star;
	// Use this for initialization
	void Start () {
	
		starCalculate();
		Achive_Star=0;

		for (int i = 0; i < starLevel.Length; i++) {
			// The level count for the sum is starLevel.Length, and each level's stars come from
			// GameManager.getStarCalculate.
			Achive_Star = Achive_Star + GameManager.getStarCalculate(i);
		}
		Debug.Log ("Total Star :" + Achive_Star);

        PlayerPrefs.SetInt("ALL_LVL_STAR", Achive_Star);

		// These thresholds are rewritten on every Start, so the prefs always hold these values; a
		// NeedStar_TXT entry past index 9 would read a missing key and show 0.
		PlayerPrefs.SetInt("LVL_0_NeedStar", 0);
		PlayerPrefs.SetInt("LVL_1_NeedStar", 2);
		PlayerPrefs.SetInt("LVL_2_NeedStar", 4);
		PlayerPrefs.SetInt("LVL_3_NeedStar", 7);
		PlayerPrefs.SetInt("LVL_4_NeedStar", 8);
		PlayerPrefs.SetInt("LVL_5_NeedStar", 10);
		PlayerPrefs.SetInt("LVL_6_NeedStar", 13);
		PlayerPrefs.SetInt("LVL_7_NeedStar", 17);
		PlayerPrefs.SetInt("LVL_8_NeedStar", 21);
		PlayerPrefs.SetInt("LVL_9_NeedStar", 25);
		

		for (int i = 0; i < NeedStar_TXT.Length; i++) {
			string needStarKey = "LVL_" + i + "_NeedStar";
			NeedStar_TXT[i].text = ""+PlayerPrefs.GetInt(needStarKey);
		}

	}

	public void starCalculate(){
		for (int i = 0; i < starLevel.Length; i++) {
			// The star count indexes totalStar_Img directly, so it must stay within the bounds of
			// that array.
			starLevel[i].texture = totalStar_Img[GameManager.getStarCalculate(i)];
		}


        // The loop is fixed at 10 levels, so each of the four arrays needs at least 10 entries.
        // Level i is open when UnlockedLevel >= i; with the key unset, GetInt returns 0 and only
        // level 0 is open.
        for (int i = 0; i < 10; i++)
        {
           if(PlayerPrefs.GetInt("UnlockedLevel") >= i){
                Lock_Obj[i].SetActive(false);
                Star_Obj[i].SetActive(true);
				LVLOpen_Ani_Obj[i].SetActive(false);
				// Disabling the Button component stops it reacting to clicks while the locked
				// visuals show.
				LVL_BTN[i].enabled = true;
            }else{
                Lock_Obj[i].SetActive(true);
                Star_Obj[i].SetActive(false);
				LVLOpen_Ani_Obj[i].SetActive(true);
				LVL_BTN[i].enabled = false;
            }
        }

	
	}

	public void Unlock_Animation()
	{
		// Levels 6 to 9 map to -1264, levels 4 and 5 to -700, and every other value, including 0,
		// to 0.
		if (GameManager.levelNo == 9) {
			isnextpress = true;
			lft_riht = -1264f;
		} else
		if (GameManager.levelNo == 8) {
			isnextpress = true;
			lft_riht = -1264f;

		} else
		if (GameManager.levelNo == 7) {
			isnextpress = true;
			lft_riht = -1264f;
		} else
		if (GameManager.levelNo == 6) {
			isnextpress = true;
			lft_riht = -1264f;

		} else
		if (GameManager.levelNo == 5) {
			isnextpress = true;
			lft_riht = -700f;

		} else
		if (GameManager.levelNo == 4) {
			isnextpress = true;
			lft_riht = -700f;

		} else
		if (GameManager.levelNo == 3) {
			isnextpress = true;
			lft_riht = 0f;

		} else
		if (GameManager.levelNo == 2) {
			isnextpress = true;
			lft_riht = 0f;
		} else
		if (GameManager.levelNo == 1) {
			isnextpress = true;
			lft_riht = 0f;
		} else {
			isnextpress = true;
			lft_riht = 0f;
		}
		// The right edge is placed at once, 1264 past the target left edge. For example, a target
		// of -700 gives offsetMax.x 564 while offsetMin catches up in Update.
		Level_Panel.offsetMax = new Vector2(1264f + lft_riht , 0f);
	}

	/// <summary>
	/// After 0.1 s, this slides to the page of UnlockedLevel only the first time: LEVEL_n_ANIMATION
	/// goes from 0 to 1, so later visits skip it. The page mapping matches Unlock_Animation.
	/// </summary>
	IEnumerator Wait_Unlock_Animation()
	{
		yield return new WaitForSeconds(0.1f);
		int INDEX = PlayerPrefs.GetInt("UnlockedLevel");
		string lvlAni = "LEVEL_" + (INDEX) + "_ANIMATION";
		
			if(PlayerPrefs.GetInt(lvlAni) == 0){
				PlayerPrefs.SetInt(lvlAni,1);
			




				if (INDEX == 9) {
					isnextpress = true;
					lft_riht = -1264f;
				} else
				if (INDEX == 8) {
					isnextpress = true;
					lft_riht = -1264f;

				} else
				if (INDEX == 7) {
					isnextpress = true;
					lft_riht = -1264f;
				} else
				if (INDEX == 6) {
					isnextpress = true;
					lft_riht = -1264f;

				} else
				if (INDEX == 5) {
					isnextpress = true;
					lft_riht = -700f;

				} else
				if (INDEX == 4) {
					isnextpress = true;
					lft_riht = -700f;

				} else
				if (INDEX == 3) {
					isnextpress = true;
					lft_riht = 0f;

				} else
				if (INDEX == 2) {
					isnextpress = true;
					lft_riht = 0f;
				} else
				if (INDEX == 1) {
					isnextpress = true;
					lft_riht = 0f;
				} else {
					isnextpress = true;
					lft_riht = 0f;
				}
				Level_Panel.offsetMax = new Vector2(1264f + lft_riht , 0f);

		}
	
    }

	// Update is called once per frame
	void Update () {
	
		if(isnextpress == true){
			// Snaps once within 10 units of the target; for example, a target of -700 stops when
			// offsetMin.x reaches -692. Each frame covers 10% of the remaining gap, so the speed
			// depends on frame rate.
			if(Level_Panel.offsetMin.x - 10f <= lft_riht && Level_Panel.offsetMin.x + 10f >= lft_riht){ 
				isnextpress = false;
				 Level_Panel.offsetMax = new Vector2(1264f + lft_riht , 0f);
			}
			Level_Panel.offsetMin = Vector2.Lerp(Level_Panel.offsetMin , new Vector2(lft_riht,0f), 0.1f);
		
		}

		// GameManager.levelNo must index SelectedLvl_Obj, and the highlights are only rebuilt when
		// the current level's marker is inactive.
		if (SelectedLvl_Obj [GameManager.levelNo].activeSelf == false) {
			for (int i = 0; i < SelectedLvl_Obj.Length; i++) {
				SelectedLvl_Obj [i].SetActive (false);
			}
			SelectedLvl_Obj[GameManager.levelNo].SetActive(true);
		}
		// The denominator 30 is fixed text and is not computed from the level count.
		Total_Star_TXT.text = ""+PlayerPrefs.GetInt("ALL_LVL_STAR")+"/30";
	}
}
