// Stand-in for the Unity engine (UnityEngine): time, input, the application, logging, saved
// preferences and the other static services the scripts call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public enum KeyCode { Space, Escape }

	public static class Input
	{
		// The keys the player holds this frame.
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}
	}

	public static class Application
	{
		public static bool isEditor;
		public static int loadedLevel;

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			if (!Engine.quit)
			{
				Engine.quit = true;
				Engine.Broadcast ("OnApplicationQuit");
			}
		}

		// The scene is changed at the end of the frame.
		public static void LoadLevel (int index)
		{
			Engine.nextScene = index;
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (Engine.scenes.FindIndex (s => s.name == name));
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class WWW
	{
		// Form escaping: a space becomes +.
		public static string EscapeURL (string s)
		{
			return System.Net.WebUtility.UrlEncode (s);
		}
	}

	public enum AndroidActivityIndicatorStyle { Small }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style)
		{
		}

		public static void StartActivityIndicator ()
		{
			Debug.Log ("activity indicator shown");
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	// Keys live in memory; Save writes them to the file at path, which the next run reads back.
	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.txt";
		static Dictionary<string, int> keys;

		public static string path
		{
			get { return file; }
			set { file = value; keys = null; }
		}

		static Dictionary<string, int> Keys ()
		{
			if (keys == null)
			{
				keys = new Dictionary<string, int> ();
				if (File.Exists (file))
					foreach (string[] pair in File.ReadAllLines (file).Select (l => l.Split ('=')))
						keys[pair[0]] = int.Parse (pair[1]);
			}
			return keys;
		}

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return Keys ().TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			Keys ()[key] = value;
		}

		public static void DeleteAll ()
		{
			Keys ().Clear ();
		}

		public static void Save ()
		{
			File.WriteAllLines (file, Keys ().Select (k => k.Key + "=" + k.Value));
		}
	}
}
