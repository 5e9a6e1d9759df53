using UnityEngine;

/// <summary>
/// The game's shared state and its saved settings, read and written by every gameplay script.
/// </summary>
public static class GameManager {

	public static bool isFirstRightTurn;
	public static bool isSecondRightTurn;
	public static bool isThridRightTurn;
	public static bool isFourthRightTurn;
	public static bool isFirstLeftTurn;
	public static bool isSecondLeftTurn;
	public static bool isThirdLeftTurn;
	public static bool isFourthLeftTurn;

	public static bool isGameOver;
	public static bool isGameCompleted;
	public static bool isTrainStop;

	public static int accuracy;
	public static int speed;
	// No script sets it, so every journey is held to this limit.
	public static int speedLimit = 120;
	public static int speedLimit_Min;
	public static int Lvl_XP;
	public static int levelNo;
	public static int totalStartion;

	public static string msgDisplay;
	public static string failReason;
	public static string fromStationName;
	public static string toStationName;
	public static string totalTimeDisplay;
	// Placeholder store page opened by "Rate us".
	public static string gameURL = "https://store.example.com/train-driving-game";

	/// <summary>
	/// SoundOnOff 0, or no key, means sound is on; the same for MusicOnOff.
	/// </summary>
	public static bool isSoundOnOff () {
		return PlayerPrefs.GetInt("SoundOnOff") == 0;
	}

	public static void setSoundOnOff (int value) {
		PlayerPrefs.SetInt("SoundOnOff", value);
	}

	public static bool isMusicOnOff () {
		return PlayerPrefs.GetInt("MusicOnOff") == 0;
	}

	public static void setMusicOnOff (int value) {
		PlayerPrefs.SetInt("MusicOnOff", value);
	}

	/// <summary>
	/// Level i is open while this is at least i.
	/// </summary>
	public static int getLevelUnlocked () {
		return PlayerPrefs.GetInt("UnlockedLevel");
	}

	public static void setLevelUnlocked (int level) {
		PlayerPrefs.SetInt("UnlockedLevel", level);
	}

	/// <summary>
	/// The saved stars of one level, 0 to 3; 0 for a level never finished.
	/// </summary>
	public static int getStarCalculate (int level) {
		return PlayerPrefs.GetInt("LVL_" + level + "_STAR");
	}

	public static void setStarCalculate (int level, int stars) {
		PlayerPrefs.SetInt("LVL_" + level + "_STAR", stars);
	}
}
