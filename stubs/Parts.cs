// Stand-in for the Unity engine, not Unity itself: the plain components, input, time, scenes,
// saved settings and logging, with only the members that the scripts, the start and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collision
	{
		public Collider collider;
	}

	public class ControllerColliderHit
	{
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class AudioClip : Object { }

	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip) => Debug.Log("sound " + clip?.name);
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public void CrossFade(string animation) => isPlaying = true;
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public enum KeyCode { Escape, Return }

	// The host sets what is down for one frame; the frame loop clears it.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool buttonDown, buttonUp;
		public static readonly HashSet<string> keysDown = new HashSet<string>();

		public static bool GetMouseButtonDown(int button) => button == 0 && buttonDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && buttonUp;
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLower());
		public static bool GetKeyDown(string key) => keysDown.Contains(key);

		internal static void Clear()
		{
			buttonDown = buttonUp = false;
			keysDown.Clear();
		}
	}

	// Game time: the frame loop adds each frame's time scaled by timeScale.
	public static class Time
	{
		public static float time, deltaTime, timeScale = 1;
	}

	public static class Application
	{
		public static int loadedLevel;
		// Done at the end of the frame.
		public static void LoadLevel(int level) => Engine.levelToLoad = level;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public static class Random
	{
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	public static class Mathf
	{
		public static int Max(int a, int b) => Math.Max(a, b);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}
}
