/*
 * Reads one command a line, runs it against the stub engine in fixed 0.02-second frames, and
 * prints the game's status or the command's own answer. Begin hands LevelScene.Build to Engine
 * before loading, so Engine.Load builds the level. Do turns each command into Input settings,
 * contact messages or frames, then reports through Status.
 */
using System;
using System.Linq;
using UnityEngine;

// The start: it does Unity's part for the scripts. It builds a level scene, runs its frames and
// hands the scripts the keys, clicks and contacts read from standard input, one command a line.
public static class Program
{
	/// <summary>
	/// "wait 1" runs Math.Round(1 / 0.02) = 50 frames.
	/// </summary>
	const float frameTime = 0.02f;

	public static void Main(string[] args)
	{
		// With no argument, level 1 loads; level 0 is the empty menu scene.
		Begin(args.Length > 0 ? int.Parse(args[0]) : 1);
		for (string line; (line = Console.ReadLine()) != null;)
			Console.WriteLine(Do(line));
	}

	public static void Begin(int level)
	{
		Engine.buildScene = LevelScene.Build;
		Engine.Load(level);
	}

	static GameObject Named(string name) => Engine.objects.FirstOrDefault(o => o.name == name);

	public static string Do(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = w.FirstOrDefault();
		// Object commands check their names first: touch checks two, the others one. A line with
		// no name gives the error with nothing after it.
		if (command == "click" || command == "touch" || command == "move" || command == "show")
		{
			string unknown = w.Skip(1).Take(command == "touch" ? 2 : 1).FirstOrDefault(n => Named(n) == null);
			if (unknown != null || w.Length < 2)
				return "no object named " + unknown;
		}
		switch (command)
		{
		case "wait":
			for (int i = 0; i < Math.Round(float.Parse(w[1]) / frameTime); i++)
				Engine.Frame(frameTime);
			break;
		case "key":
			// Key names are lowercase, since GetKeyDown(KeyCode) lowercases the enum name, as in
			// "key escape".
			Input.keysDown.Add(w[1]);
			Engine.Frame(frameTime);
			break;
		case "click":
			// Input is cleared after every frame, so the press and the release take one frame
			// each.
			Input.mousePosition = Named("Camera").GetComponent<Camera>().WorldToScreenPoint(Named(w[1]).transform.position);
			Input.buttonDown = true;
			Engine.Frame(frameTime);
			Input.buttonUp = true;
			Engine.Frame(frameTime);
			break;
		case "touch":
			Touch(Named(w[1]), Named(w[2]));
			Touch(Named(w[2]), Named(w[1]));
			Engine.Frame(frameTime);
			break;
		case "move":
			// Moving runs no frame; the scripts see the new position at the next one.
			Named(w[1]).transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
			break;
		case "show":
			GameObject o = Named(w[1]);
			// show answers with this line alone, with no status, as in "gun (0.00, 0.00, 0.00):
			// Transform, EnemybulletShooter on".
			return o.name + " " + o.transform.position + (o.activeSelf ? ": " : " (hidden): ") + string.Join(", ", o.GetComponents<Component>().Select(c =>
				c.GetType().Name + (c is Behaviour b ? (b.enabled ? " on" : " off") : "") + (c is AudioSource s ? $" volume {s.volume:0.00}" : "")));
		default:
			return "unknown command: " + line;
		}
		return Status();
	}

	// Each gets the contact messages with the other's collider.
	static void Touch(GameObject a, GameObject b)
	{
		Collider other = b.GetComponent<Collider>();
		a.SendMessage("OnCollisionEnter", new Collision { collider = other });
		a.SendMessage("OnControllerColliderHit", new ControllerColliderHit { collider = other });
		a.SendMessage("OnTriggerEnter", other);
	}

	static string Status()
	{
		string saved = $"highScore {PlayerPrefs.GetInt("highScore")} levels {PlayerPrefs.GetInt("levels")}";
		// Scene 0 has no objects, so the score and health lookups below would find nothing.
		if (Application.loadedLevel == 0)
			return "scene 0: the main menu, where none of the scripts takes part | " + saved;
		return $"scene {Application.loadedLevel} | {Named("scoreLabel").GetComponent<TextMesh>().text} | {saved}"
			+ $" | health {Named("Player").GetComponent<PlayerHealthScript>().health} | timeScale {Time.timeScale}"
			+ " | shown: " + string.Join(" ", LevelScene.ui.Where(u => u.activeSelf).Select(u => u.name));
	}
}
