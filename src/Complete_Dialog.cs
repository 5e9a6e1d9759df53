/*
 * Sets the star row of the level-complete dialog from GameManager.accuracy each time the dialog is
 * enabled. It also handles the double-XP button: a click sound on press, and on completion an
 * extra credit of the level's XP.
 */
using UnityEngine;
using UnityEngine.UI;

public class Complete_Dialog : MonoBehaviour {

    public GameObject[] Fill_Star_Obj;
    public Button BT_DoubleXP;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        Star_Calculation();
    }
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Uses the same bands as the score calculation: 85 gives three stars, 70 gives two, 40 gives
    /// one. Only the first element is null-checked, so the array needs at least three entries.
    /// </summary>
    void Star_Calculation () {

        if (GameManager.accuracy >= 80)
        {
            if (Fill_Star_Obj[0] != null)
            {
                Fill_Star_Obj[0].SetActive(true);
                Fill_Star_Obj[1].SetActive(true);
                Fill_Star_Obj[2].SetActive(true);
            }
        }
        else if (GameManager.accuracy >= 60)
        {
            if (Fill_Star_Obj[0] != null)
            {
                Fill_Star_Obj[0].SetActive(true);
                Fill_Star_Obj[1].SetActive(true);
                Fill_Star_Obj[2].SetActive(false);
            }
        }
        else if (GameManager.accuracy < 60)
        {
            if (Fill_Star_Obj[0] != null)
            {
                Fill_Star_Obj[0].SetActive(true);
                Fill_Star_Obj[1].SetActive(false);
                Fill_Star_Obj[2].SetActive(false);
            }
        }

       
    }
    public void BT_Double_XP()
    {
        GameObject SOUND = GameObject.Find("SOUND");

        if (SOUND)
        {
            SOUND.GetComponent<Sound_Manager>().BT_CLICK_Sound();
        }
    }

    public void BT_Double_XP_Completed()
    {
        BT_DoubleXP.interactable = false;
        BT_DoubleXP.GetComponent<Scalling>().enabled = false;
        // Lvl_XP has already been added once when the level was scored. Adding it again here makes
        // the total gain twice the level XP, for example 500 + 500.
        PlayerPrefs.SetInt("TOTAL_XP", (PlayerPrefs.GetInt("TOTAL_XP") + GameManager.Lvl_XP));
        // Doubled after saving, so the stored total is unaffected. Disabling the button above
        // stops a second bonus.
        GameManager.Lvl_XP = GameManager.Lvl_XP * 2;
    }
}
