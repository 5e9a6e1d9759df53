using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes with the commands a user types, and reads the screen.
static class Play
{
	// A fresh start of the program at the home screen, with these settings saved before it.
	public static void Open(params (string key, int value)[] saved)
	{
		PlayerPrefs.DeleteAll();
		GameManager.levelNo = 0;
		GameManager.failReason = null;
		foreach ((string key, int value) in saved)
			PlayerPrefs.SetInt(key, value);
		Commands.Open();
	}

	// Runs the lines; each must be taken.
	public static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Assert.Equal("", Commands.Run(line));
	}

	public static string Show() { return Commands.Show(); }

	// From the home screen into level n, still waiting for passengers.
	public static void Level(int n = 0)
	{
		Do("click levelsBtn", "click level" + n, "click playBtn", "wait 4");
	}

	// Level n a second after its green signal.
	public static void Drive(int n = 0)
	{
		Level(n);
		Do("wait 8");
	}

	// Every station of the level's route, up to the level complete dialog.
	public static void Finish()
	{
		for (int i = 0; i < GameManager.totalStartion; i++)
			Do("enter Station", "wait 10.5");
	}

	public static GameObject Obj(string name) { return Host.objects.Find(o => o.name == name); }

	public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}
