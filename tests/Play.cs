using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example's scenes, as a player would, from a first start.
/// </summary>
public abstract class Play
{
	protected readonly StringWriter output = new StringWriter ();

	protected Play ()
	{
		PlayerPrefs.path = Path.GetTempFileName ();
		Restart ();
		Console.SetOut (output);
		Game.Open ();
	}

	// A new run of the game: new statics, and what was saved is read back.
	protected static void Restart ()
	{
		PlayerPrefs.path = PlayerPrefs.path;
		typeof (GameManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		typeof (Preferences).GetField ("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
	}

	protected static void Do (params string[] command)
	{
		Game.Command (command);
	}

	protected static GameObject O (string name)
	{
		return Game.Find (name);
	}

	protected static bool Shown (string name)
	{
		return Game.Find (name).activeInHierarchy;
	}

	protected static T Get<T> (string name) where T : Component
	{
		return Game.Find (name).GetComponent<T> ();
	}

	protected static void Frames (int n)
	{
		for (int i = 0; i < n; i++)
			Engine.Frame ();
	}

	// From the menu into a level, past the start screen and the storyboard.
	protected static void Level (int n)
	{
		Game.Open ();
		Do ("press", "MainMenu", "Play");
		Do ("press", "LevelSelection", "level" + n + "a");
		Do ("press", "GameStart", "start");
		Do ("press", "LevelManager", "closeObjective");
	}

	protected static void Board (string machine)
	{
		Do ("enter", "Character", machine);
		Do ("press", "Character", "selectbutton");
	}
}
