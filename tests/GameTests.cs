using UnityEngine;
using Xunit;

// One test for each thing the game does, played from the home screen as a user types it.
public class GameTests
{
	[Fact]
	public void SoundAndMusicToggle()
	{
		Play.Open();
		Play.Do("click soundBtn", "click musicBtn");
		string off = Play.Show();
		Assert.Contains("soundBtn [soundOff]", off);
		Assert.Contains("musicBtn [musicOff]", off);
		Assert.DoesNotContain("menuMusic", off);
		Play.Do("click soundBtn", "click musicBtn");
		string on = Play.Show();
		Assert.Contains("soundBtn [soundOn]", on);
		Assert.Contains("playing: menuMusic", on);
		Assert.Contains("played: buttonClick", on);
	}

	[Fact]
	public void LevelScreen()
	{
		Play.Open(("LVL_0_STAR", 3), ("LVL_1_STAR", 2), ("UnlockedLevel", 2));
		Play.Do("click levelsBtn", "click level1");
		string screen = Play.Show();
		Assert.Contains("stars0 [stars3]", screen);
		Assert.Contains("stars1 [stars2]", screen);
		Assert.Contains("stars2 [stars0]", screen);
		Assert.Contains("level2\n", screen);
		Assert.Contains("level3 locked", screen);
		Assert.Contains("need3: 7", screen);
		Assert.DoesNotContain("need2", screen);
		Assert.Contains("totalStars: 5/30", screen);
		Assert.Contains("selected1", screen);
		Assert.DoesNotContain("selected0", screen);
		Assert.Equal("level3 is locked\n", Commands.Run("click level3"));
	}

	[Fact]
	public void SelectLevel()
	{
		Play.Open();
		Play.Do("click levelsBtn", "click lock3");
		string locked = Play.Show();
		Assert.Contains("route: Baroda - Bilimora, 04:45, 3 stations", locked);
		Assert.Contains("xpBtn", locked);
		Assert.DoesNotContain("playBtn", locked);
		Play.Do("click level0");
		string open = Play.Show();
		Assert.Contains("route: Baroda - Surat, 04:30, 2 stations", open);
		Assert.Contains("playBtn", open);
		Assert.DoesNotContain("xpBtn", open);
	}

	[Fact]
	public void OpenLockedLevelForXP()
	{
		Play.Open(("TOTAL_XP", 150));
		Play.Do("click levelsBtn", "click lock3", "click xpBtn");
		Assert.Contains("offerText", Play.Show());
		Play.Do("click claimBtn", "wait 4");
		Assert.Equal(50, Play.Pref("TOTAL_XP"));
		Assert.Contains("scene: level3", Play.Show());

		Play.Open(("TOTAL_XP", 50));
		Play.Do("click levelsBtn", "click lock3", "click xpBtn");
		Assert.Contains("notEnoughText: Not enough XP", Play.Show());
		Assert.Equal(50, Play.Pref("TOTAL_XP"));
	}

	[Fact]
	public void PlayToLoadingToLevel()
	{
		Play.Open(("UnlockedLevel", 3));
		Play.Do("click levelsBtn", "click level3", "click playBtn", "wait 0.1");
		string loading = Play.Show();
		Assert.Contains("scene: Loading", loading);
		Assert.Contains("weather [rainy]", loading);
		Assert.Contains("playing: loading", loading);
		for (int frame = 0; frame < 120 && !Play.Show().Contains("99 %"); frame++)
			Play.Do("wait 0.034");
		Assert.Contains("percent: 99 %", Play.Show());
		Play.Do("wait 0.1");
		Assert.Contains("scene: level3", Play.Show());
		Play.Do("click pauseBtn", "click retryBtn");
		Assert.Contains("scene: Loading", Play.Show());
	}

	[Fact]
	public void ExitPopupAndRateUs()
	{
		Play.Open();
		Play.Do("key Escape");
		Assert.Contains("exitText", Play.Show());
		Play.Do("click noBtn");
		Assert.DoesNotContain("exitText", Play.Show());
		Play.Do("click rateUsBtn", "click exitBtn", "click yesBtn");
		string shown = Play.Show();
		Assert.Contains("opened: " + GameManager.gameURL, shown);
		Assert.Contains("quit", shown);
	}

	[Fact]
	public void Departure()
	{
		Play.Open();
		Play.Level();
		string waiting = Play.Show();
		Assert.Contains("message: Waiting for passanges", waiting);
		Assert.Contains("signal [signal_red]", waiting);
		Assert.Contains("camera: StationCam0", waiting);
		Play.Do("wait 7");
		string go = Play.Show();
		Assert.Contains("message: You May Proceed", go);
		Assert.Contains("signal [signal_green]", go);
		Assert.Contains("camera: CockpitCam", go);
		Assert.Contains("playing: horn", go);
		Play.Do("wait 1");
		Assert.Contains("timer: 04:29", Play.Show());
		Assert.DoesNotContain("StationCam0", go);
	}

	[Fact]
	public void SpeedSliderCapAndSteps()
	{
		Play.Open();
		Play.Drive();
		Play.Do("slide speedSlider 6.2", "wait 2.5");
		Assert.Contains("speed: 9 (green)", Play.Show());
		Play.Do("wait 40");
		Assert.Contains("speed: 140 (red)", Play.Show());

		Play.Open(("TRAIN_0_SPEED", 300));
		Play.Drive();
		Play.Do("slide speedSlider 6.2", "wait 45");
		Assert.Contains("speed: 165 (red)", Play.Show());
	}

	[Fact]
	public void SpeedChecks()
	{
		Play.Open();
		Play.Drive();
		Play.Do("enter MinSpeed", "wait 2");
		Assert.Contains("accuracy: 93", Play.Show());
		Play.Do("wait 5");
		Assert.Contains("accuracy: 86", Play.Show());
		Assert.Contains("message: Lower Speeding", Play.Show());
		Play.Do("wait 2");
		Assert.DoesNotContain("message:", Play.Show());
	}

	[Fact]
	public void TimerAndTimeOver()
	{
		Play.Open();
		Play.Drive();
		Play.Do("wait 253");
		Assert.Contains("timer: 00:16 (green)", Play.Show());
		Play.Do("wait 1");
		Assert.Contains("timer: 00:15 (red)", Play.Show());
		Play.Do("wait 15");
		string over = Play.Show();
		Assert.Contains("gameOverText", over);
		Assert.Contains("reason: Time Over", over);
	}

	[Fact]
	public void JunctionTurns()
	{
		Play.Open();
		Play.Drive();
		Play.Do("enter FirstRight_Ahead", "click RBtn", "enter FirstLeft_Ahead", "press lever", "slide lever 3", "release lever");
		Assert.True(GameManager.isFirstRightTurn);
		Assert.True(GameManager.isFirstLeftTurn);
		Play.Do("enter SecondRight");
		string locked = Play.Show();
		Assert.Contains("RBtn locked", locked);
		Assert.Contains("LBtn locked", locked);
		Assert.Equal("RBtn is locked\n", Commands.Run("click RBtn"));
	}

	[Fact]
	public void Alerts()
	{
		Play.Open();
		Play.Drive();
		Play.Do("wait 3", "enter Signal_Ahead");
		string signal = Play.Show();
		Assert.Contains("message: Signal Ahead", signal);
		Assert.Contains("signal [signal_red]", signal);
		Play.Do("wait 2", "enter FirstLeft_Ahead");
		Assert.Contains("message: Left Turn Ahead", Play.Show());
		Play.Do("wait 2", "enter SecondRight_Ahead", "wait 3.4");
		Assert.Contains("message: Right Turn Ahead", Play.Show());
		Play.Do("wait 0.1");
		Assert.DoesNotContain("message:", Play.Show());
	}

	[Fact]
	public void StationsAndTheFinalStop()
	{
		Play.Open();
		Play.Drive();
		Play.Do("enter Station", "wait 1");
		string stop = Play.Show();
		Assert.Contains("message: Waiting for passanges", stop);
		Assert.Contains("camera: StationCam1", stop);
		Assert.Contains("distance: 1200 MTR", stop);
		string timer = stop.Substring(stop.IndexOf("timer:"), 12);
		Play.Do("wait 8");
		Assert.Contains(timer, Play.Show());
		Play.Do("wait 2.5");
		Assert.Contains("message: You May Proceed", Play.Show());
		Assert.DoesNotContain(timer, Play.Show());
		Play.Do("enter Station", "wait 9.5");
		Assert.DoesNotContain("LevelComplete", Play.Show());
		Play.Do("wait 0.5");
		Assert.Contains("levelStars [stars3]", Play.Show());
	}

	[Fact]
	public void LevelComplete()
	{
		Play.Open();
		Play.Drive();
		Play.Finish();
		string done = Play.Show();
		Assert.Contains("star3", done);
		Assert.Contains("levelStars [stars3]", done);
		Assert.Contains("levelXP: 1000", done);
		Assert.Contains("playing: levelComplete", done);
		Assert.Equal(3, GameManager.getStarCalculate(0));
		Assert.Equal(1000, Play.Pref("TOTAL_XP"));
		Assert.Equal(1, GameManager.getLevelUnlocked());
		Assert.True(Play.Obj("DoubleXP").transform.localScale.x > 1f);
		Play.Do("click DoubleXP");
		Assert.Equal(2000, Play.Pref("TOTAL_XP"));
		Assert.False(Play.Obj("DoubleXP").GetComponent<Scalling>().enabled);
		Assert.Equal("DoubleXP is locked\n", Commands.Run("click DoubleXP"));
		Assert.Equal(2000, Play.Pref("TOTAL_XP"));
	}

	[Fact]
	public void GameOverBySignalAndByAccident()
	{
		Play.Open();
		Play.Drive();
		Play.Do("enter Signal");
		string missed = Play.Show();
		Assert.Contains("gameOverText", missed);
		Assert.Contains("reason: Signal Missed", missed);

		Play.Do("click retryBtn", "wait 12", "enter Accident");
		string blast = Play.Show();
		Assert.Contains("blast(Clone) [blast]", blast);
		Assert.Contains("playing: trainBlast", blast);
		Assert.DoesNotContain("gameOverText", blast);
		Play.Do("wait 1");
		string over = Play.Show();
		Assert.Contains("gameOverText", over);
		Assert.DoesNotContain("blast(Clone)", over);
		Assert.DoesNotContain("Signal Missed", over);
	}

	[Fact]
	public void AITrains()
	{
		Play.Open();
		Play.Drive();
		Play.Do("enter AI_Train_Start", "wait 1");
		float z = Play.Obj("AITrain1").transform.position.z;
		Assert.True(z > 10);
		Play.Do("enter AI_Signal_On");
		Assert.Contains("GreenLight [green_light]", Play.Show());
		Play.Do("enter Signal");
		Assert.DoesNotContain("gameOverText", Play.Show());
		Play.Do("enter AI_Train_Stop");
		z = Play.Obj("AITrain1").transform.position.z;
		Play.Do("wait 1", "enter AI_Train_Start", "wait 1");
		Assert.Equal(z, Play.Obj("AITrain1").transform.position.z);
		Assert.True(Play.Obj("AITrain2").transform.position.z > 10);
	}

	[Fact]
	public void PauseResumeAndNextLevel()
	{
		Play.Open();
		Play.Drive();
		Play.Do("click pauseBtn");
		string paused = Play.Show();
		string timer = paused.Substring(paused.IndexOf("timer:"), 12);
		Play.Do("wait 3");
		Assert.Contains(timer, Play.Show());
		Assert.Contains("resumeBtn", paused);
		Play.Do("click resumeBtn", "wait 2");
		Assert.DoesNotContain("resumeBtn", Play.Show());
		Assert.DoesNotContain(timer, Play.Show());
		Play.Do("key Escape");
		Assert.Contains("resumeBtn", Play.Show());
		Assert.DoesNotContain("exitText", Play.Show());
		Play.Do("click homeBtn");
		Assert.Contains("scene: HomeScene", Play.Show());

		Play.Open();
		Play.Drive();
		Play.Finish();
		Play.Do("click nextBtn", "wait 0.1");
		string home = Play.Show();
		Assert.Contains("scene: HomeScene", home);
		Assert.Contains("route: Ahmedabad - Baroda", home);
		Assert.Contains("selected1", home);
		Assert.Contains("level1\n", home);

		Play.Open();
		Play.Drive();
		Play.Finish();
		Play.Do("click upgradeBtn", "wait 0.1");
		Assert.Contains("upgradeTitle", Play.Show());
	}

	[Fact]
	public void HornFogLightCamerasAndTunnel()
	{
		Play.Open(("SoundOnOff", 1));
		Play.Drive();
		Play.Do("click hornBtn", "click lightBtn");
		string shown = Play.Show();
		Assert.DoesNotContain("playing: horn", shown);
		Assert.Contains("lightBtn [light_on]", shown);
		Assert.True(Play.Obj("fogLight").activeSelf);
		Play.Do("click CameraBtn");
		Assert.Contains("camera: OrbitCam", Play.Show());
		Play.Do("enter Tunnel_Enter");
		Assert.Contains("camera: TopCam", Play.Show());
		Assert.Equal("CameraBtn is locked\n", Commands.Run("click CameraBtn"));
		Play.Do("enter Tunnel_Exit");
		Assert.Contains("camera: OrbitCam", Play.Show());
		Play.Do("click CameraBtn", "click CameraBtn", "click lightBtn");
		Assert.Contains("camera: CockpitCam", Play.Show());
		Assert.False(Play.Obj("fogLight").activeSelf);
	}

	[Fact]
	public void EmergencyBrake()
	{
		Play.Open();
		Play.Drive();
		Play.Do("slide speedSlider 3", "wait 16", "press brake");
		Assert.Equal(52, GameManager.speed);
		Assert.Contains("speedSlider = 2.5", Play.Show());
		Assert.Contains("playing: brakeSound", Play.Show());
		Play.Do("wait 1");
		Assert.Contains("speedSlider = 2\n", Play.Show());
		Play.Do("release brake", "wait 2");
		Assert.Contains("speedSlider = 2\n", Play.Show());
	}

	[Fact]
	public void MinimumSpeedAndHud()
	{
		Play.Open();
		Play.Drive();
		Assert.Contains("speed: 0 (green)", Play.Show());
		Assert.Contains("distance: 500 MTR", Play.Show());
		Play.Do("enter MinSpeed");
		Assert.Contains("speed: 0 (red)", Play.Show());
		Play.Finish();
		Assert.Contains("levelXP: 1000", Play.Show());
	}

	[Fact]
	public void OneSoundObjectAndFreeCoin()
	{
		Play.Open();
		Play.Do("click levelsBtn", "click lock3", "click xpBtn", "click freeBtn");
		Assert.Equal(180, Play.Pref("FREECOIN_ENABLE_TIME"));
		Assert.Contains("playing: click", Play.Show());
		Play.Do("click level0", "click playBtn", "wait 11", "click pauseBtn", "click homeBtn");
		Assert.Single(Host.objects.FindAll(o => o.name == "SOUND"));
		Assert.True(Play.Pref("FREECOIN_ENABLE_TIME") < 170);
	}

	[Fact]
	public void Scenery()
	{
		Play.Open(("SELECTED_TRAIN", 2));
		Play.Drive();
		GameObject walker = Play.Obj("Walker");
		Assert.Equal("walking", walker.GetComponent<Animation>().playing);
		Assert.True(walker.transform.position.z > 1);
		Assert.NotEqual(0f, Play.Obj("Boat").transform.position.x);
		Assert.NotEqual(0f, Play.Obj("Windmill").transform.eulerAngles.z);
		Assert.Equal(Time.time * 2, RenderSettings.skybox.GetFloat("_Rotation"), 0.1f);
		Assert.Contains("playing: rain", Play.Show());
		Assert.Equal("livery2", Play.Obj("Train").GetComponent<Renderer>().materials[1].name);
		bool blink = Play.Obj("BlinkLight").activeSelf;
		bool halo = ((Behaviour)Play.Obj("RedLight").GetComponent("Halo")).enabled;
		Play.Do("wait 0.5");
		Assert.NotEqual(blink, Play.Obj("BlinkLight").activeSelf);
		Assert.NotEqual(halo, ((Behaviour)Play.Obj("RedLight").GetComponent("Halo")).enabled);
		Vector3 before = Play.Obj("OrbitCam").transform.position;
		Play.Do("drag OrbitCam 10 5");
		Assert.NotEqual(before.x, Play.Obj("OrbitCam").transform.position.x);
		Play.Obj("OrbitCam").GetComponent<RCC_CameraOrbit>().Last_Rotation();
		Play.Do("drag OrbitCam 0 0");
		Assert.Equal(355f, Play.Obj("OrbitCam").transform.eulerAngles.x, 0.1f);
	}
}
