/*
 * Reads commands from standard input one line at a time and turns each into a UI action, a held
 * key, a stretch of simulated time or a text listing of the scene. Open registers the scene
 * builders, opens HomeScene and runs one frame so the scripts have started before the first
 * command. Run finds the target object through Named, checks it, hands it to Act, and then
 * advances one frame so the scripts' Update methods see the change. Show with no argument lists
 * what is visible and empties Host.oneShots, so each one-shot sound is reported once.
 */
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: plays the engine's part, turning typed commands, one a line, into input and frames.
/// </summary>
public static class Commands
{
	public static void Open()
	{
		Scenes.Register();
		Host.Begin("HomeScene");
		Host.Run(Host.frameTime);
	}

	static void Main()
	{
		Open();
		Console.WriteLine("Commands: click, press, release, slide, drag, key, enter, wait, show");
		// As the engine closes the application, the example ends once the game has quit.
		while (!Host.quit)
		{
			string line = Console.ReadLine();
			// A null line means standard input has ended, which stops the loop even though the
			// game has not quit.
			if (line == null)
				return;
			Console.Write(Run(line));
		}
		Console.WriteLine("quit");
	}

	// A shown object comes first; a hidden one is still named, so that the user hears why.
	static GameObject Named(string name)
	{
		// With duplicate names the shown object wins; in a level the three homeBtn buttons all
		// start hidden, so the one under GameOver, built first, is returned and reported as
		// hidden.
		return Host.objects.Find(o => o.name == name && o.activeInHierarchy) ?? Host.objects.Find(o => o.name == name);
	}

	public static string Run(string line)
	{
		// Repeated spaces give no empty words, so "click  playBtn" is two words.
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		if (words[0] == "show" && words.Length == 1)
			return Show();
		if (words[0] == "wait" && words.Length == 2)
		{
			// The seconds are rounded to whole frames, so "wait 2" runs 60 frames of 1/30 s; the
			// invariant culture makes a dot the decimal separator.
			Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
			return "";
		}
		if (words.Length < 2)
			return "unknown command: " + line + "\n";
		GameObject target = Named(words[1]);
		if (words[0] == "show" && words.Length == 2 && target != null)
			return Show(target);
		KeyCode key;
		// A known key name such as "key Escape" is held for the next frame even if an object has
		// the same name, and it needs no target object.
		if (words[0] == "key" && Enum.TryParse(words[1], out key))
			Host.Hold(key);
		else if (target == null)
			return "nothing is named " + words[1] + "\n";
		else if (!target.activeInHierarchy)
			return words[1] + " is hidden\n";
		else
		{
			// Act returns null when it acted; a refused command returns early and runs no frame.
			string refused = Act(words, target);
			if (refused != null)
				return refused + "\n";
		}
		// Every accepted command costs exactly one frame, which is when the scripts react to it.
		Host.Run(Host.frameTime);
		return "";
	}

	static string Act(string[] words, GameObject target)
	{
		Button button = target.GetComponent<Button>();
		Pointer pointer = target.GetComponent<Pointer>();
		Slider slider = target.GetComponent<Slider>();
		RCC_CameraOrbit orbit = target.GetComponent<RCC_CameraOrbit>();
		// The verb is accepted only if the target has the matching component and the word count
		// fits: "slide speedSlider 5" needs three words, "drag OrbitCam 10 0" needs four, and
		// "enter" needs a Collider and sends the collider of the object named Train.
		if (words[0] == "click" && button != null)
		{
			// A disabled or non-interactable button refuses the click, which is how locked turn
			// buttons report themselves.
			if (!button.enabled || !button.interactable)
				return words[1] + " is locked";
			button.onClick.Invoke();
		}
		else if (words[0] == "press" && pointer != null)
			pointer.down();
		else if (words[0] == "release" && pointer != null)
			pointer.up();
		else if (words[0] == "slide" && slider != null && words.Length == 3)
			slider.value = float.Parse(words[2], CultureInfo.InvariantCulture);
		else if (words[0] == "drag" && orbit != null && words.Length == 4)
			orbit.PlayerRotation(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
		else if (words[0] == "enter" && target.GetComponent<Collider>() != null)
			target.SendMessage("OnTriggerEnter", GameObject.Find("Train").GetComponent<Collider>());
		else
			return "unknown command: " + string.Join(" ", words);
		return null;
	}

	// One object as the engine would draw it: where it stands, and how it looks where it has the parts.
	static string Show(GameObject o)
	{
		Transform t = o.transform;
		Animation animation = o.GetComponent<Animation>();
		Renderer renderer = o.GetComponent<Renderer>();
		Halo halo = o.GetComponent<Halo>();
		// Position, rotation and scale use Vector3's own text form.
		StringBuilder s = new StringBuilder(o.name + ": " + (o.activeInHierarchy ? "shown" : "hidden") + ", position " + t.position + ", rotation " + t.eulerAngles + ", scale " + t.localScale);
		if (animation != null)
			s.Append(", animation: " + animation.playing);
		if (renderer != null)
			s.Append(", materials: " + string.Join(" ", Array.ConvertAll(renderer.materials, m => m.name)));
		if (halo != null)
			s.Append(", halo " + (halo.enabled ? "on" : "off"));
		if (o.GetComponent<Sky_Rotation>() != null)
			s.Append(", skybox _Rotation " + RenderSettings.skybox.GetFloat("_Rotation").ToString("0.#", CultureInfo.InvariantCulture));
		return s.Append('\n').ToString();
	}

	// What is on screen: texts, pictures, the cameras that film, the sounds that play.
	public static string Show()
	{
		StringBuilder s = new StringBuilder("scene: " + Application.loadedLevelName + "\n");
		foreach (GameObject o in Host.objects)
		{
			if (!o.activeInHierarchy)
				continue;
			Text text = o.GetComponent<Text>();
			Image image = o.GetComponent<Image>();
			RawImage raw = o.GetComponent<RawImage>();
			Button button = o.GetComponent<Button>();
			Slider slider = o.GetComponent<Slider>();
			Camera camera = o.GetComponent<Camera>();
			AudioSource audio = o.GetComponent<AudioSource>();
			if (text != null && text.enabled)
				s.Append(o.name + ": " + text.text + (text.color.Equals(Color.white) ? "" : text.color.r > text.color.g ? " (red)" : " (green)") + "\n");
			if (image != null && image.enabled && image.sprite != null)
				s.Append(o.name + (image.sprite.name == o.name ? "" : " [" + image.sprite.name + "]") + (button != null && (!button.enabled || !button.interactable) ? " locked" : "") + "\n");
			if (raw != null && raw.enabled && raw.texture != null)
				s.Append(o.name + " [" + raw.texture.name + "]\n");
			if (slider != null)
				s.Append(o.name + " = " + slider.value.ToString(CultureInfo.InvariantCulture) + "\n");
			if (camera != null && camera.enabled)
				s.Append("camera: " + o.name + "\n");
			if (audio != null && audio.isPlaying)
				s.Append("playing: " + audio.clip.name + "\n");
		}
		foreach (string clip in Host.oneShots)
			s.Append("played: " + clip + "\n");
		// Cleared after listing, so a sound played once is reported by one show only.
		Host.oneShots.Clear();
		// The opened link is not cleared here, so it shows on every later listing.
		if (Host.openedURL != null)
			s.Append("opened: " + Host.openedURL + "\n");
		if (Host.quit)
			s.Append("quit\n");
		return s.ToString();
	}
}
