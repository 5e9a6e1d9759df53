/*
 * Holds the scene's music source as a static instance. Start plays the source and stops the rain
 * sound. musicPlayerOnOff pauses, or resumes with clip 0, according to the music setting;
 * loadingSceneMusic switches to clip 1.
 */
using UnityEngine;

public class MusicPlayer : MonoBehaviour {

	public static MusicPlayer instance;
	public AudioClip[] totalMusic;
	private AudioSource audio;

	void Start () {

		instance = this;

		audio = gameObject.GetComponent<AudioSource> ();

        audio.Play();

        GameObject SOUND = GameObject.Find("SOUND");

        if (SOUND)
        {
            SOUND.GetComponent<Sound_Manager>().Rain_Sound_Stop();
        }
    }

	public void musicPlayerOnOff () {

		if (GameManager.isMusicOnOff() == false && totalMusic.Length != 0) {
			audio.Pause();
		}

		else {
			audio.clip = totalMusic[0];
			audio.UnPause();
		}
	}

	public void loadingSceneMusic () {

		if (GameManager.isMusicOnOff() == false && totalMusic.Length != 0) {
			audio.Pause();
		}
		else {
			audio.clip = totalMusic[1];
			// Play restarts clip 1 from the beginning, whereas UnPause above continues from where
			// the music stopped.
			audio.Play();
		}
		
	}
}
