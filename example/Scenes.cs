/*
 * Builds each scene's objects in code so that Host can call the builder when it loads a scene:
 * Register maps HomeScene, Loading and level0 to level9 to the methods below. Small helpers create
 * one object under a parent, optionally hidden, and add a single component, and the scene methods
 * use them to fill the game scripts' public fields and wire button listeners. Level reads
 * GameManager.totalTimeDisplay and totalStartion when the scene is built, so the game must set
 * them before a level loads. Object names matter, because Commands finds objects by name and
 * Track_Trigger chooses its action by its own object's name.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Pointer down and up on a UI element, as the engine's event trigger sends them.
public class Pointer : Component
{
	/// <summary>
	/// Called by the press and release commands of Commands.
	/// </summary>
	public Action down, up;
}

/// <summary>
/// The engine's scene files: each scene's objects with the game's components, their fields and
/// their buttons wired. Art, clips and textures are blank placeholders that carry a name.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.Scene("HomeScene", Home);
		Host.Scene("Loading", Loading);
		for (int i = 0; i < 10; i++)
		{
			// A copy per pass, because every lambda would otherwise share the one loop variable
			// and all see 10.
			int level = i;
			Host.Scene("level" + i, () => Level(level));
		}
	}

	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject o = new GameObject(name, parent);
		// Host.Load wakes only the behaviours of shown objects, and Show lists only shown ones, so
		// a hidden object stays idle and unlisted until something shows it.
		o.SetActive(active);
		return o;
	}

	static Image Img(string name, GameObject parent, bool active = true, string sprite = null)
	{
		Image image = Obj(name, parent, active).AddComponent<Image>();
		// The sprite takes the object's name unless one is given, so Show adds a sprite name only
		// for such cases.
		image.sprite = new Sprite(sprite ?? name);
		return image;
	}

	static Text Txt(string name, GameObject parent, string text = "")
	{
		Text t = Obj(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static Button Btn(string name, GameObject parent, Action click, bool active = true)
	{
		// A button's object also gets an Image through Img, which is what lets Show list it and
		// mark it locked.
		Button b = Img(name, parent, active).gameObject.AddComponent<Button>();
		b.onClick.AddListener(click);
		return b;
	}

	// A button of GeneralFunctions.buttonClicked, with the click sound.
	static Button Act(string name, GameObject parent, GeneralFunctions gf, string action = null)
	{
		// The click sound plays before buttonClicked; the action defaults to the object name, so
		// CameraBtn, built with "cameraBtn", is the only one whose action differs from its name.
		return Btn(name, parent, () => { gf.buttonSoundOnOff(); gf.buttonClicked(action ?? name); });
	}

	static AudioSource Src(string clip, GameObject parent)
	{
		// The object carrying the source is named after its clip.
		AudioSource a = Obj(clip, parent).AddComponent<AudioSource>();
		a.clip = new AudioClip(clip);
		return a;
	}

	static Camera Cam(string name, bool enabled = false)
	{
		Camera c = Obj(name).AddComponent<Camera>();
		// Cameras start disabled unless asked; Show lists enabled cameras only.
		c.enabled = enabled;
		return c;
	}

	static Sprite[] Sprites(params string[] names)
	{
		return Array.ConvertAll(names, n => new Sprite(n));
	}

	static T Trigger<T>(string name) where T : Component, new()
	{
		GameObject o = Obj(name);
		// The Collider is what lets the enter command of Commands reach the trigger.
		o.AddComponent<Collider>();
		return o.AddComponent<T>();
	}

	static Pointer Press(GameObject o, Action down, Action up)
	{
		Pointer p = o.AddComponent<Pointer>();
		p.down = down;
		p.up = up;
		return p;
	}

	static GameObject Exit(GeneralFunctions gf, GameObject parent)
	{
		// The exit popup starts hidden; its yes and no buttons call gameExit with true and false.
		GameObject exit = Obj("ExitPopup", parent, false);
		Txt("exitText", exit, "Do you want to exit?");
		Btn("yesBtn", exit, () => gf.gameExit(true));
		Btn("noBtn", exit, () => gf.gameExit(false));
		return exit;
	}

	static void Sound()
	{
		// The listeners below look up Sound_Manager.instance when clicked, not while building, so
		// they reach whatever instance exists at that time.
		GameObject sound = Obj("SOUND");
		Sound_Manager sm = sound.AddComponent<Sound_Manager>();
		sm.BT_Sound = Src("click", sound);
		sm.BT_Sound_2 = Src("alert", sound);
		sm.BT_Buy_Sound = Src("buy", sound);
		sm.Unlock_LVL_Sound = Src("unlock", sound);
		sm.Loading_Sound = Src("loading", sound);
		sm.Reward_Sound = Src("reward", sound);
		sm.Not_Enough_XP_Sound = Src("notEnough", sound);
		sm.LVL_Complete = Src("levelComplete", sound);
		sm.Rain_Sound = Src("rain", sound);
		// Only the rain sound loops.
		sm.Rain_Sound.loop = true;
		sm.LVL_Require_XP_Canvas = Obj("XPOffer", sound, false);
		Txt("offerText", sm.LVL_Require_XP_Canvas, "Open this level for 100 XP");
		Btn("claimBtn", sm.LVL_Require_XP_Canvas, () => Sound_Manager.instance.BT_XP_Require_Claim());
		// Closing only hides the XP offer; nothing else is undone.
		Btn("closeBtn", sm.LVL_Require_XP_Canvas, () => Sound_Manager.instance.LVL_Require_XP_Canvas.SetActive(false));
		sm.Not_Enough_Can = Obj("NotEnoughXP", sound, false);
		Txt("notEnoughText", sm.Not_Enough_Can, "Not enough XP");
		// The free button grants the XP first and then disables the offer.
		Btn("freeBtn", sm.Not_Enough_Can, () => { Sound_Manager.instance.BT_FreeXP(); Sound_Manager.instance.FreeCoin_Disable(); });
	}

	static void Home()
	{
		// The only camera that starts enabled in this scene.
		Cam("Main Camera", true);
		GameObject music = Obj("Music");
		AudioSource menuMusic = music.AddComponent<AudioSource>();
		menuMusic.clip = new AudioClip("menuMusic");
		menuMusic.loop = true;
		// The music object plays menuMusic on its own source and also hands MusicPlayer two clips.
		music.AddComponent<MusicPlayer>().totalMusic = new AudioClip[] { new AudioClip("menuMusic"), new AudioClip("loadingMusic") };
		Sound();

		GameObject canvas = Obj("GeneralFunctions");
		GeneralFunctions gf = canvas.AddComponent<GeneralFunctions>();
		Engine_UPGRADE upgrade = canvas.AddComponent<Engine_UPGRADE>();
		GameObject menu = Obj("MainMenu", canvas);
		GameObject upgradeScreen = Obj("UpgradeScreen", canvas, false);
		Txt("upgradeTitle", upgradeScreen, "Upgrade your train");
		Btn("backBtn", upgradeScreen, () => { upgradeScreen.SetActive(false); menu.SetActive(true); });
		GameObject panel = Obj("LevelPanel", canvas, false);
		// In both this scene and Level the exit popup is the sixth entry, index 5.
		gf.popupBG = new GameObject[] { menu, upgradeScreen, panel, Obj("Popup3", canvas, false), Obj("Popup4", canvas, false), Exit(gf, canvas) };
		// Order: soundOn, soundOff, musicOn, musicOff.
		gf.changeSoundButtons = Sprites("soundOn", "soundOff", "musicOn", "musicOff");
		gf.buttonClip = new AudioClip("buttonClick");
		// The sound and music toggles call GeneralFunctions directly, without the click sound that
		// Act buttons play.
		gf.soundButton = Btn("soundBtn", menu, () => gf.soundOnOff()).gameObject;
		gf.musicButton = Btn("musicBtn", menu, () => gf.musicOnOff()).gameObject;
		// Moving between menu and level panel is done by these listeners alone, by hiding one
		// object and showing the other.
		Btn("levelsBtn", menu, () => { menu.SetActive(false); panel.SetActive(true); });
		Btn("backBtn", panel, () => { panel.SetActive(false); menu.SetActive(true); });
		Act("rateUsBtn", menu, gf);
		Act("shareBtn", menu, gf);
		Act("exitBtn", menu, gf);
		Act("upgradeBtn", menu, gf);

		Level_Manager lm = panel.AddComponent<Level_Manager>();
		lm.Level_Panel = Obj("levels", panel).AddComponent<RectTransform>();
		// Four textures named stars0 to stars3.
		lm.totalStar_Img = Array.ConvertAll(new[] { "0", "1", "2", "3" }, n => new Texture("stars" + n));
		lm.Total_Star_TXT = Txt("totalStars", panel);
		Message_Display route = Obj("route", panel).AddComponent<Message_Display>();
		route.Msg_TXT = route.gameObject.AddComponent<Text>();
		// With Route set, this Text shows the route of the selected level on every Update.
		route.Route = true;
		upgrade.Play_BTN = Act("playBtn", panel, gf).gameObject;
		// The XP button starts hidden; Engine_UPGRADE.BT_LVL_Require_XP shows either it or the
		// play button depending on whether the level is locked.
		upgrade.LVL_XP_BTN = Btn("xpBtn", panel, () => Sound_Manager.instance.BT_XP_Require_For_LVL_OPEN(), false).gameObject;
		// Each array has one slot per level, ten in all, filled by the loop below.
		lm.starLevel = new RawImage[10];
		lm.SelectedLvl_Obj = new GameObject[10];
		lm.Lock_Obj = new GameObject[10];
		lm.Star_Obj = new GameObject[10];
		lm.LVLOpen_Ani_Obj = new GameObject[10];
		lm.LVL_BTN = new Button[10];
		lm.NeedStar_TXT = new Text[10];
		for (int i = 0; i < 10; i++)
		{
			int level = i;
			lm.LVL_BTN[i] = Btn("level" + i, lm.Level_Panel.gameObject, () => gf.levelSelect(level));
			// Both the level button and its lock call levelSelect with the same level index.
			lm.Lock_Obj[i] = Btn("lock" + i, lm.Level_Panel.gameObject, () => gf.levelSelect(level)).gameObject;
			lm.NeedStar_TXT[i] = Txt("need" + i, lm.Lock_Obj[i]);
			lm.Star_Obj[i] = Obj("stars" + i, lm.Level_Panel.gameObject);
			lm.starLevel[i] = lm.Star_Obj[i].AddComponent<RawImage>();
			lm.LVLOpen_Ani_Obj[i] = Img("unlockAni" + i, lm.Level_Panel.gameObject).gameObject;
			// The selection marker of each level starts hidden.
			lm.SelectedLvl_Obj[i] = Img("selected" + i, lm.Level_Panel.gameObject, false).gameObject;
		}
	}

	static void Loading()
	{
		GameObject ui = Obj("Loading");
		Loading_Script ls = ui.AddComponent<Loading_Script>();
		ls.Fill_Bar = Img("bar", ui);
		ls.Weather_IMG = Obj("weather", ui).AddComponent<RawImage>();
		// Four weather textures: sunny, cloudy, rainy and foggy.
		ls.Weather = Array.ConvertAll(new[] { "sunny", "cloudy", "rainy", "foggy" }, n => new Texture(n));
		ls.Count_TXT = Txt("percent", ui);
		// Three loading dots.
		ls.Load_Img = new GameObject[] { Img("dot1", ui).gameObject, Img("dot2", ui).gameObject, Img("dot3", ui).gameObject };
	}

	// Level n holds the timer and the stations of the route that the game has set for it.
	static void Level(int n)
	{
		// The display must have the form minutes:seconds; "2:30" splits into "2" and "30".
		string[] time = GameManager.totalTimeDisplay.Split(':');
		int stations = GameManager.totalStartion;
		GameObject train = Obj("Train");
		// Commands sends this collider with every enter command, and Track_Trigger acts only for
		// an object named Train.
		train.AddComponent<Collider>();
		train.AddComponent<Renderer>().materials = new Material[] { new Material("body"), new Material("livery") };
		Texture_Change livery = train.AddComponent<Texture_Change>();
		livery.NEW_Matirial = new Material[] { new Material("livery1"), new Material("livery2"), new Material("livery3") };

		GameObject hud = Obj("HUD");
		GameObject gfObj = Obj("GeneralFunctions");
		GeneralFunctions gf = gfObj.AddComponent<GeneralFunctions>();
		GamePlayManager gpm = Obj("GamePlayManager").AddComponent<GamePlayManager>();
		// One camera more than the station count, all disabled: three stations give StationCam0 to
		// StationCam3.
		gpm.cameraObject = new Camera[stations + 1];
		for (int i = 0; i <= stations; i++)
			gpm.cameraObject[i] = Cam("StationCam" + i);
		gpm.signalSprite = Sprites("signal_red", "signal_yellow", "signal_green");
		gpm.speedUpSlider = Obj("speedSlider", hud).AddComponent<Slider>();
		gpm.speedUpSlider.maxValue = 10;
		// Every change of the slider value, the slide command included, calls trainSpeedslider.
		gpm.speedUpSlider.onValueChanged.AddListener(v => gpm.trainSpeedslider());
		gpm.speedLabel = Txt("speed", hud, "0");
		gpm.timerLbl = Txt("timer", hud);
		gpm.totalTimeLbl = Txt("timeTaken", hud, "0");
		gpm.accuracyLbl = Txt("accuracy", hud);
		gpm.otherSoundEffect = Src("effects", gpm.gameObject);
		gpm.trainObject = train;
		gpm.waitingObject = Img("waiting", hud, false).gameObject;
		gpm.messageDisplayObject = Obj("message", hud, false);
		Message_Display msg = gpm.messageDisplayObject.AddComponent<Message_Display>();
		msg.Msg_TXT = gpm.messageDisplayObject.AddComponent<Text>();
		// The blast sits under the hidden Prefabs object, so it stays unseen even though it is
		// active itself.
		gpm.blastObject = Img("blast", Obj("Prefabs", null, false)).gameObject;
		gpm.cylenderObject = Obj("cylinder");
		// The cylinder is placed 900 units along z.
		gpm.cylenderObject.transform.position = new Vector3(0, 0, 900);
		gpm.leftHandObject = Img("leftHand", hud, false).gameObject;
		gpm.rightHandObject = Img("rightHand", hud, false).gameObject;
		// Minutes times 60 plus seconds: "2:30" gives 150.
		gpm.timer = int.Parse(time[0]) * 60 + int.Parse(time[1]);
		gpm.signalImg_BG_OBJ = Obj("signalBG", hud, false);
		gpm.signalImg = Img("signal", gpm.signalImg_BG_OBJ);
		// Hidden here, unlike the other images.
		gpm.signalImg.enabled = false;

		GameObject signal = Trigger<Signal_Missing>("Signal").gameObject;
		GameObject green = Img("GreenLight", signal, false, "green_light").gameObject;
		// The hidden green light is both the Signal_Missing light and the light each AI train
		// turns on in signalOnForUserTrain.
		signal.GetComponent<Signal_Missing>().Green_Light = green;
		gpm.totalAITrain = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			AITrainScript ai = Obj("AITrain" + (i + 1)).AddComponent<AITrainScript>();
			ai.signalLight = green;
			gpm.totalAITrain[i] = ai.gameObject;
		}

		RCC_CameraOrbit orbit = Cam("OrbitCam").gameObject.AddComponent<RCC_CameraOrbit>();
		orbit.target = train.transform;
		// Order: cockpit, orbit, top; only the orbit camera has RCC_CameraOrbit, which the drag
		// command needs.
		gf.variousTrainCamera = new Camera[] { Cam("CockpitCam"), orbit.GetComponent<Camera>(), Cam("TopCam") };
		GameObject gameOver = Obj("GameOver", hud, false);
		Txt("gameOverText", gameOver, "Game Over");
		Message_Display reason = Obj("reason", gameOver).AddComponent<Message_Display>();
		reason.Msg_TXT = reason.gameObject.AddComponent<Text>();
		// With Fail_Reason set, this Text shows GameManager.failReason.
		reason.Fail_Reason = true;
		Act("retryBtn", gameOver, gf);
		Act("homeBtn", gameOver, gf);
		GameObject complete = Obj("LevelComplete", hud, false);
		Complete_Dialog dialog = complete.AddComponent<Complete_Dialog>();
		dialog.Fill_Star_Obj = new GameObject[] { Img("star1", complete, false).gameObject, Img("star2", complete, false).gameObject, Img("star3", complete, false).gameObject };
		gf.levelStarImg = Img("levelStars", complete);
		gf.levelCompleteStar = Sprites("stars0", "stars1", "stars2", "stars3");
		// Double XP calls both dialog methods in this order on one click.
		dialog.BT_DoubleXP = Btn("DoubleXP", complete, () => { dialog.BT_Double_XP(); dialog.BT_Double_XP_Completed(); });
		dialog.BT_DoubleXP.gameObject.AddComponent<Scalling>();
		// Only levels 0 to 8 get a next button.
		if (n < 9)
			Act("nextBtn", complete, gf);
		Act("homeBtn", complete, gf);
		Act("upgradeBtn", complete, gf);
		GameObject pause = Obj("Pause", hud, false);
		Act("resumeBtn", pause, gf);
		Act("homeBtn", pause, gf);
		Act("retryBtn", pause, gf);
		// Order: Popup0, Popup1, game over, level complete, pause, exit.
		gf.popupBG = new GameObject[] { Obj("Popup0", hud, false), Obj("Popup1", hud, false), gameOver, complete, pause, Exit(gf, hud) };
		gf.hornSound = Src("horn", gfObj);
		gf.travelSound = Src("travel", gfObj);
		gf.breakSound = Src("brakeSound", gfObj);
		gf.trainBlastSound = Src("trainBlast", gfObj);
		gf.buttonClip = new AudioClip("buttonClick");
		gf.lightOnOff = Sprites("light_off", "light_on");
		gf.fogLight = Obj("fogLight", train, false);
		// lightImg is the Image of the light button.
		gf.lightImg = Act("lightBtn", hud, gf).GetComponent<Image>();
		Act("hornBtn", hud, gf);
		Act("pauseBtn", hud, gf);
		Act("RBtn", hud, gf);
		Act("LBtn", hud, gf);
		Act("CameraBtn", hud, gf, "cameraBtn");
		// "press brake" calls buttonClicked with "BreakClicked", and "release brake" with
		// "BreakRelease".
		Press(Img("brake", hud).gameObject, () => gf.buttonClicked("BreakClicked"), () => gf.buttonClicked("BreakRelease"));
		LeftRight_BTN lever = Obj("lever", hud).AddComponent<LeftRight_BTN>();
		lever.LFT_RGT = lever.gameObject.AddComponent<Slider>();
		lever.LFT_RGT.maxValue = 10;
		// The lever's own methods are bound here as the press and release actions.
		Press(lever.gameObject, lever.Point_Down, lever.Point_UP);

		Station_Distance_Count distance = Obj("StationDistance").AddComponent<Station_Distance_Count>();
		distance.Station = new Transform[stations];
		for (int i = 0; i < stations; i++)
		{
			distance.Station[i] = Obj("Platform" + (i + 1)).transform;
			// Platforms stand 700 units apart from z = 500: Platform1 at 500, Platform2 at 1200,
			// Platform3 at 1900.
			distance.Station[i].position = new Vector3(0, 0, 500 + 700 * i);
		}
		distance.Train = train.transform;
		distance.Distance_TXT = Txt("distance", hud);
		distance.LVL_XP_TXT = Txt("levelXP", hud);

		// Each of the seven junctions gets a STOP_TURN trigger and a Track_Trigger whose name ends
		// in "_Ahead", matching the cases Track_Trigger looks for.
		foreach (string junction in new[] { "FirstRight", "SecondRight", "ThirdRight", "FourthRight", "FirstLeft", "SecondLeft", "ThirdLeft" })
		{
			Trigger<STOP_TURN>(junction);
			Trigger<Track_Trigger>(junction + "_Ahead");
		}
		// Each name is one of the cases Track_Trigger switches on.
		foreach (string name in new[] { "Signal_Ahead", "AI_Train_Start", "AI_Train_Stop", "AI_Signal_On", "Accident", "Tunnel_Enter", "Tunnel_Exit", "Left_Hand", "Right_Hand", "Hand_Off", "Station" })
			Trigger<Track_Trigger>(name);
		// The minimum speed trigger is set to 40.
		Trigger<Min_SpeedLimit>("MinSpeed").Min_Speed_Limit = 40;

		GameObject walker = Obj("Walker");
		walker.AddComponent<Animation>();
		walker.AddComponent<Character_Animation>().Walk = true;
		gpm.boatObject = Obj("Boat");
		gpm.boatObject.AddComponent<MoveObject>();
		Obj("Windmill").AddComponent<Rotate_OBJ>();
		Obj("SignalBlink").AddComponent<SignalControlScript>().signalObject = Obj("BlinkLight");
		GameObject redLight = Obj("RedLight");
		redLight.AddComponent<Halo>();
		redLight.AddComponent<RedLight>();
		Obj("Sky").AddComponent<Sky_Rotation>();
		Obj("MovePoint").AddComponent<MovePoint>();
	}
}
