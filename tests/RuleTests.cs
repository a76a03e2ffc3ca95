/*
 * Checks the rules beneath the jobs: default preferences, a level past the last, a machine in the
 * wrong zone, tutorial taps out of turn, and the copy encoder's edge cases. Each test shares
 * Play's first open of the menu.
 */
using Unity.IO.Compression;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules and error paths that the jobs rest on.
/// </summary>
public class RuleTests : Play
{
	[Fact]
	public void PreferencesDefaultForKeysNeverSavedAndAfterReset ()
	{
		// A new empty file means no key was ever saved, so every value is its default. The restart
		// after Reset shows that the defaults reached the file too.
		PlayerPrefs.path = System.IO.Path.GetTempFileName ();
		Restart ();
		int[] defaults = { 1, 0, 0, 1, 1 };
		Assert.Equal (defaults, new[] { Preferences.Instance.Level, Preferences.Instance.Score, Preferences.Instance.RateUs, Preferences.Instance.LevelUnlock, Preferences.Instance.Machine });
		Preferences.Instance.Level = 5;
		Preferences.Instance.Score = 9;
		Preferences.Instance.LevelUnlock = 6;
		Preferences.Instance.Reset ();
		Assert.Equal (defaults, new[] { Preferences.Instance.Level, Preferences.Instance.Score, Preferences.Instance.RateUs, Preferences.Instance.LevelUnlock, Preferences.Instance.Machine });
		Restart ();
		Assert.Equal (1, Preferences.Instance.Level);
	}

	[Fact]
	public void ALevelPastTheLastReusesTheLastWithoutStoryboard ()
	{
		// Level 7 loads the level 6 scene with its storyboard and camera hidden.
		Preferences.Instance.Level = 7;
		Application.LoadLevel (1);
		Engine.Frame ();
		Assert.True (Shown ("Level6"));
		Assert.False (Shown ("Story6") || Shown ("Camera6"));
	}

	[Fact]
	public void WrongMachineShowsTheWarningUntilItLeaves ()
	{
		// The walking character raises no warning. A wrong machine shows the warning until it
		// leaves, and the truck does not free the plow's snow.
		Level (3);
		Do ("enter", "Character", "CheckZone");
		Assert.False (Shown ("Warning"));
		Board ("plow");
		Do ("enter", "plow", "CheckZone");
		Assert.True (Shown ("Warning"));
		Assert.False (Shown ("ParkingSpot"));
		Do ("exit", "plow", "CheckZone");
		Assert.False (Shown ("Warning"));
		Level (1);
		Board ("truck");
		Do ("enter", "truck", "CheckZone");
		Assert.True (Shown ("Warning"));
		Assert.True (Get<Rigidbody> ("PlowSnow").isKinematic);
	}

	[Fact]
	public void TutorialTapsOutOfTurnOrWhileWaitingDoNothing ()
	{
		// Taps on the wrong panel, a repeated tap and a tap during the wait leave the sequence
		// unchanged; level 2 starts with the tutorial already ended.
		Level (1);
		Do ("press", "Tutorial", "RacePanel");
		Do ("press", "Tutorial", "BackPanel");
		Assert.True (Shown ("MainPanel"));
		Do ("press", "Tutorial", "MainPanel");
		Do ("press", "Tutorial", "MainPanel");
		Do ("press", "Tutorial", "RacePanel");
		Do ("wait", "1");
		Assert.True (Shown ("RacePanel"));
		Assert.False (Shown ("LeftPanel"));
		Level (2);
		Assert.False (Shown ("MainPanel"));
		Assert.True (Shown ("TutorialEnd"));
	}

	[Fact]
	public void CopyEncoderWithNoInputOrMoreThanOneBlock ()
	{
		// Null input still writes five bytes. With 70000 bytes of input and room for all of them,
		// one call copies only 65531 and leaves 4469.
		byte[] block = new byte[8];
		OutputBuffer output = new OutputBuffer ();
		output.UpdateBuffer (block);
		new CopyEncoder ().GetBlock (null, output, true);
		Assert.Equal (new byte[] { 1, 0, 0, 0xFF, 0xFF, 0, 0, 0 }, block);
		Assert.Equal (5, output.BytesWritten);

		DeflateInput input = new DeflateInput { Buffer = new byte[70000], Count = 70000 };
		output.UpdateBuffer (new byte[70000]);
		new CopyEncoder ().GetBlock (input, output, false);
		Assert.Equal (65531 + 5, output.BytesWritten);
		Assert.Equal (70000 - 65531, input.Count);
	}
}
