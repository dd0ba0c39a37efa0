using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts a level through the start as a fresh run would, with Debug.Log captured.
static class Play
{
	public static StringWriter log;

	public static void Level(int level)
	{
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		GamePlayScript.dieEnemy = 0;
		GamePlayButtons.ads = true;
		Console.SetError(log = new StringWriter());
		Program.Begin(level);
		Program.Do("wait 0.02");
	}

	// The bullet hits the level's enemies first to last, named as the scene names them.
	public static string Hit(int first, int last)
	{
		string status = null;
		for (int i = first; i <= last; i++)
			status = Do("touch bullet " + new[] { "Shooter", "Chaser", "Walker" }[(i - 1) % 3] + i);
		return status;
	}

	public static string Do(string line) => Program.Do(line);

	public static GameObject O(string name) => Engine.objects.First(o => o.name == name);

	public static int Logged(string text) => log.ToString().Split(text).Length - 1;

	// Only the mouse-down frame of a click.
	public static void Press(string name)
	{
		Input.mousePosition = O("Camera").GetComponent<Camera>().WorldToScreenPoint(O(name).transform.position);
		Input.buttonDown = true;
		Engine.Frame(0.02f);
	}

	public static string Sprite(string name) => O(name).GetComponent<SpriteRenderer>().sprite.name;
}
