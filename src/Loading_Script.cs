/*
 * Runs the loading screen shown before a level. Start resets time scale and swaps sounds, picks a
 * weather image from the level number and starts loading scene "level"+levelNo with activation
 * held back. LoadNewScene raises counter one step at a time and releases the scene at 99. Update
 * mirrors counter into the text and fill bar, while LoadImg cycles three images.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading_Script : MonoBehaviour {

	AsyncOperation async;
    public Image Fill_Bar;
    public RawImage Weather_IMG;
    public Texture[] Weather;

	private float counter;
	public Text Count_TXT;
	public GameObject[] Load_Img;

	void Start () {

		// Time scale is restored so the WaitForSeconds delays below advance even if the previous
		// scene was paused.
		Time.timeScale = 1;
		GameObject SOUND = GameObject.Find("SOUND");
		if(SOUND){
			SOUND.GetComponent<Sound_Manager>().Rain_Sound_Stop();
			SOUND.GetComponent<Sound_Manager>().Loading_SC_Sound();
		}

        // Levels 3 and 8 use Weather[2]; levels 2, 5 and 7 use Weather[3]; levels 1 and 6 use
        // Weather[1]; every other level uses Weather[0]. Weather needs at least four entries.
        if (GameManager.levelNo == 3 || GameManager.levelNo == 8)
        {
            Weather_IMG.texture = Weather[2];
        }else{
            if (GameManager.levelNo == 2 || GameManager.levelNo == 5 || GameManager.levelNo == 7)
            {
                Weather_IMG.texture = Weather[3];
            }else{
                if (GameManager.levelNo == 1 || GameManager.levelNo == 6)
                {
                    Weather_IMG.texture = Weather[1];
                }else{
                    Weather_IMG.texture = Weather[0];
                }
            }
        }


		async = Application.LoadLevelAsync("level" + GameManager.levelNo);
		GameManager.speed = 0;
		GameManager.isGameOver = false;
		GameManager.isTrainStop = false;
		StartCoroutine(LoadNewScene());
		StartCoroutine(LoadImg());
		// Both coroutines yield before acting, so activation is held back before any step can
		// release it.
		async.allowSceneActivation = false;

		
	}


	void Update () {
		Count_TXT.text = "" + counter + " %";
		Fill_Bar.fillAmount = counter / 100f;
	
	}
	
	IEnumerator LoadNewScene()
	{
		// Each step waits at least one frame, so the 99 steps take roughly 99 frames; the bar
		// tracks this counter, not async.progress.
		yield return new WaitForSeconds (0.003f);
		
		counter += 1;
		
		if (counter >= 99) {
			async.allowSceneActivation = true;
            StopCoroutine(LoadNewScene());
		} else {
			StartCoroutine (LoadNewScene());
		}
	}
	
	IEnumerator LoadImg()
	{

			Load_Img[0].SetActive(true);
			Load_Img[1].SetActive(false);
			Load_Img[2].SetActive(false);
			yield return new WaitForSeconds(0.2f);
			Load_Img[1].SetActive(true);
			yield return new WaitForSeconds(0.2f);
			Load_Img[2].SetActive(true);
			yield return new WaitForSeconds(0.2f);
			StartCoroutine(LoadImg());


	}
}
